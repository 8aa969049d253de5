/*
 * An asset that bundles one setup, punchline and topic. GetJoke turns them into a joke with a
 * single genre and the summed attack.
 */
using Jokes;
using UnityEngine;
namespace Jokes
{
    [CreateAssetMenu(menuName = "Joke/Pack", fileName = "Pack")]
    public class Pack : ScriptableObject
    {
        public Setup Setup;
        public Punchline Punchline;
        public Topic Topic;

        public Joke GetJoke()
        {
            return Joke.CreateJoke(this);
        }
    }
}
