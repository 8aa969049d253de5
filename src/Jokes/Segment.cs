/*
 * Pairs a joke segment with a flag that records whether it has been used; the flag starts false.
 */
using Jokes;
using UnityEngine;

namespace Jokes
{
    public class Segment
    {
        public JokeSegment JokeSegment { get; }
        public bool SegmentUsed { get; set; }

        public Segment(JokeSegment segment)
        {
            JokeSegment = segment;
            SegmentUsed = false;
        }
    }
}
