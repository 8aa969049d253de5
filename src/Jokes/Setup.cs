/*
 * Setup asset; its genre is chosen when it matches the topic's.
 */
using Jokes;
using UnityEngine;
namespace Jokes
{
    [CreateAssetMenu(menuName = "Joke/Setup", fileName = "Setup")]
    public class Setup : JokeSegment { }
}
