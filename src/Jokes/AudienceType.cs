/*
 * Audience moods that an audience modifier's type field can name.
 */
namespace Jokes
{
    public enum AudienceType
    {
        Bored = 0,
        Happy = 1,
        Sad = 2
    }
}
