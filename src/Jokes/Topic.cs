/*
 * Topic asset; when its genre matches the setup's, that genre is chosen.
 */
using Jokes;
using UnityEngine;
namespace Jokes
{
    [CreateAssetMenu(menuName = "Joke/Topic", fileName = "Topic")]
    public class Topic : JokeSegment { }
}
