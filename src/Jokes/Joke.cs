/*
 * Builds an immutable joke from a setup, punchline and topic by adding up their attacks and
 * picking one genre.
 */
using UnityEngine;

namespace Jokes
{
    public class Joke
    {
        public Genre Genre { get; }
        public float Attack { get; }

        public Joke(Genre genre, float attack)
        {
            Genre = genre;
            Attack = attack;
        }

        public static Joke CreateJoke(Pack pack)
        {
            return CreateJoke(pack.Punchline, pack.Setup, pack.Topic);
        }

        public static Joke CreateJoke(Punchline punchline, Setup setup, Topic topic)
        {
            Genre genre = SelectGenre(punchline, setup, topic);
            // Plain sum with no scaling, so attacks of 2, 3 and 1 give 6.
            float attack = punchline.Attack + setup.Attack + topic.Attack;

            return new Joke(genre, attack);
        }

        /// <summary>
        /// If the setup and topic genres match, that genre wins; otherwise the punchline decides,
        /// so Dark, Satire and Wordplay give Wordplay.
        /// </summary>
        private static Genre SelectGenre(JokeSegment punchline, JokeSegment setup, JokeSegment topic)
        {
            if (setup.Genre != topic.Genre)
            {
                return punchline.Genre;
            }

            return setup.Genre;
        }
    }
}
