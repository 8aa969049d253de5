/*
 * Joke genres, used as keys in each audience group's receptiveness dictionary.
 */
namespace Jokes
{
    public enum Genre
    {
        Dark = 0,
        Slapstick = 1,
        Wordplay = 2,
        Satire = 3,
        Parody = 4,
        Absurd = 5,
        Sarcasm = 6,
        Innuendo = 7,
        Physical = 8,
        Improv = 9,
        Niche = 10
    }
}
