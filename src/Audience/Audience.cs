using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using TMPro;
using Audience;
using Jokes;

namespace Audience
{
    /// <summary>
    /// Crowd state: groups, scoring weights, score and the lamps that display it.
    /// </summary>
    public class Audience
    {
        // List of the groups in the audience
        public List<Group> Groups;

        // Weights of the groups in the calculations
        public List<float> Weights;

        // How receptive it is to boring jokes, higher is tougher
        public int toughness;

        // The maximum comedy score the audience can reach
        public int FullScore;

        // The current comedy score of the Audience
        public int Score;

        // Reference to the audiences' lights
        public List<LightBehaviour> Lamps;

        // Text showing the tough crowd meter
        public TMP_Text toughnessText;

        // Say what attack the current joke is doing and what the resistance of the audience is
        public TMP_Text AttackText;

        // Constructor
        public Audience(List<Group> Groups, int FullScore, int toughness, List<LightBehaviour> Lamps, TMP_Text toughnessText, TMP_Text AttackText)
        {
            this.Groups = Groups;
            List<float> weightList = new List<float> { };
            // Every group starts with equal weight one, so only head count differentiates them
            // until changeWeights.
            for (int i = 0; i < Groups.Count; i++)
            {
                weightList.Add(1);
            }
            this.Weights = weightList;
            this.toughness = toughness;
            this.toughnessText = toughnessText;
            this.toughnessText.text = "Tough crowd meter : " + toughness.ToString();
            this.AttackText = AttackText;
            this.AttackText.text = "";
            this.FullScore = FullScore;
            // Score starts halfway, e.g. FullScore 10 gives 5, so the show begins with a neutral
            // crowd.
            this.Score = FullScore/2;
            this.Lamps = Lamps;
        }

        /// <summary>
        /// Each lamp shows two points: Score 7 lights lamps 0 to 2 and flickers lamp 3. Needs at
        /// least five lamps and Score from 0 to 10.
        /// </summary>
        public void changeLamps()
        {
            for (int i = 0; i < Score/2; i++)
            {
                Lamps[i].myState = LightState.Lit;
            }

            for (int j = Score/2; j < 5; j++)
            {
                Lamps[j].myState = LightState.Unlit;
            }

            // An odd score leaves a half point, shown by flickering the first unlit lamp.
            if (Score % 2 == 1)
            {
                Lamps[Score/2].myState = LightState.Flicker;
            }
        }

        // A function to calculate what damage a given joke does to the audience's score
        public float computeDamage(Joke KillerJoke)
        {
            Genre JokeGenre = KillerJoke.Genre;

            float baseAttack = KillerJoke.Attack;

            float AttackSum = 0;
            float WeightSum = 0;

            // Sum over all audience groups
            for (int i = 0; i < Groups.Count; i++)
            {
                AttackSum += Groups[i].receptiveness[JokeGenre] * Groups[i].number * Weights[i];
                WeightSum += Groups[i].number * Weights[i];
            }

            // Take weighted average of Attacks
            float Attack = baseAttack * AttackSum / WeightSum;

            return Attack;
        }

        /// <summary>
        /// Returns the weighted sum without dividing by the total weight, so larger crowds give
        /// larger magnitudes.
        /// </summary>
        public float computeReceptiveness(Joke KillerJoke)
        {
            Genre JokeGenre = KillerJoke.Genre;

            // Called attack for consistency with the function it was copied from
            float baseAttack = KillerJoke.Attack;

            float AttackSum = 0;
            float WeightSum = 0;

            // Sum over all audience groups
            for (int i = 0; i < Groups.Count; i++)
            {
                AttackSum += Groups[i].receptiveness[JokeGenre] * Groups[i].number * Weights[i];
                WeightSum += Groups[i].number * Weights[i];
            }
            return AttackSum;
        }

        /// <summary>
        /// Compared against toughness directly, so the raw sum rather than the average sets how
        /// hard the crowd is.
        /// </summary>
        public float computeResistance(Joke KillerJoke)
        {
            return toughness - computeReceptiveness(KillerJoke); 
        }

        // change weight of ith group in audience
        public void changeWeights(int i, int newWeight)
        {
            Weights[i] = newWeight;
        }

        // change receptiveness of ith group to a genre
        public void changeReceptiveness(int i, Genre genre, float newRecept)
        {
            Groups[i].receptiveness[genre] = newRecept;
        }


    }
}
