using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Audience;

namespace Audience
{
    /// <summary>
    /// A set of people who react alike, weighted by head count.
    /// </summary>
    public class Group
    {
        // number of people in group
        public int number;

        // list of the gameobjects for each person in the group
        public List<GameObject> Persons;

        // a map of joke genre to this group's receptivness to that genre. -1 means they are receptive, +1 means they are bored
        public Dictionary<Jokes.Genre, float> receptiveness;

        // for display
        public TMP_Text title;

        /// <summary>
        /// Receptiveness must hold every genre a joke can have, or scoring lookups throw
        /// KeyNotFoundException.
        /// </summary>
        public Group(int number, List<GameObject> Persons, Dictionary<Jokes.Genre, float> receptiveness, TMP_Text title)
        {
            this.number = number;
            this.Persons = Persons;
            this.receptiveness = receptiveness;
            this.title = title;
        }
    }
}
