/*
 * Holds the genre and attack shared by setup, punchline and topic assets, plus their audience
 * modifiers.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Jokes
{
    public abstract class JokeSegment : ScriptableObject
    {
        public Genre Genre;
        public float Attack;

        public List<AudienceModifier> Modifiers = new List<AudienceModifier>();
    }
}
