/*
 * Punchline asset; its genre wins when the setup and topic genres differ.
 */
using Jokes;
using UnityEngine;
namespace Jokes
{
    [CreateAssetMenu(menuName = "Joke/Punchline", fileName = "Punchline")]
    public class Punchline : JokeSegment { }
}
