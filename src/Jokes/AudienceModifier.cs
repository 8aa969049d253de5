/*
 * Abstract base that pairs an audience type with a float value.
 */
namespace Jokes
{
    public abstract class AudienceModifier
    {
        public AudienceType type;
        public float value;
    }
}
