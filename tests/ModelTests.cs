/*
 * Builds the joke and audience models by hand, without loading a scene, and checks their
 * arithmetic. Joke parts and packs are ScriptableObject instances filled in by Part. Crowds are
 * two groups with opposite Dark receptiveness and TextMeshPro texts on new GameObjects. The lamp
 * list is given only where lamps are checked.
 */
using System.Collections.Generic;
using System.Linq;
using Audience;
using Jokes;
using TMPro;
using UnityEngine;
using Xunit;

public class ModelTests
{
    /// <summary>
    /// Creates a setup, punchline or topic with the given genre and attack.
    /// </summary>
    static T Part<T>(Genre genre, float attack) where T : JokeSegment
    {
        T part = ScriptableObject.CreateInstance<T>();
        part.Genre = genre;
        part.Attack = attack;
        return part;
    }

    [Fact]
    public void CreateJoke_SumsTheAttacks_AndTakesTheGenreOfAgreeingSetupAndTopic_ElseThePunchlines()
    {
        Pack pack = ScriptableObject.CreateInstance<Pack>();
        pack.Setup = Part<Setup>(Genre.Dark, 2);
        pack.Punchline = Part<Punchline>(Genre.Absurd, 3);
        pack.Topic = Part<Topic>(Genre.Dark, 1);
        // The attacks sum to 2 + 3 + 1 = 6. Setup and topic are both Dark, so the joke is Dark.
        Joke joke = pack.GetJoke();
        Assert.Equal(6, joke.Attack);
        Assert.Equal(Genre.Dark, joke.Genre);

        Joke mixed = Joke.CreateJoke(pack.Punchline, pack.Setup, Part<Topic>(Genre.Satire, 1));
        // Setup Dark and topic Satire disagree, so the genre comes from the punchline, Absurd.
        Assert.Equal(Genre.Absurd, mixed.Genre);
    }

    static TMP_Text Text() => new GameObject().AddComponent<TextMeshPro>();

    static Audience.Audience Crowd(List<LightBehaviour> lamps = null)
    {
        var groups = new List<Group>
        {
            new Group(2, new List<GameObject>(), new Dictionary<Genre, float> { [Genre.Dark] = 2 }, Text()),
            new Group(2, new List<GameObject>(), new Dictionary<Genre, float> { [Genre.Dark] = -1 }, Text()),
        };
        // The toughness meter shows the 5.
        return new Audience.Audience(groups, 10, 5, lamps, Text(), Text());
    }

    [Fact]
    public void Damage_IsTheWeightedAverage_AndResistanceTheToughnessLessTheSum_BothFollowingWeightsAndReceptiveness()
    {
        Audience.Audience crowd = Crowd();
        var joke = new Joke(Genre.Dark, 2);
        Assert.Equal("Tough crowd meter : 5", crowd.toughnessText.text);
        // The asserted values fit this model. Damage is the attack times the weight-averaged Dark
        // receptiveness, with both weights at 1: 2 × (2 − 1) / 2 = 1. Resistance is the toughness
        // less the attack times the weighted sum: 5 − 2 × 1 = 3.
        Assert.Equal(1f, crowd.computeDamage(joke));
        Assert.Equal(3f, crowd.computeResistance(joke));

        // This makes group 1's weight 3, giving 2 × (2 − 3) / 4 = −0.5.
        crowd.changeWeights(1, 3);
        Assert.Equal(-0.5f, crowd.computeDamage(joke));
        // Setting group 0's Dark receptiveness to 5 gives 2 × (5 − 3) / 4 = 1 and 5 − 2 × 2 = 1.
        crowd.changeReceptiveness(0, Genre.Dark, 5);
        Assert.Equal(1f, crowd.computeDamage(joke));
        Assert.Equal(1f, crowd.computeResistance(joke));
    }

    [Fact]
    public void ChangeLamps_LightsOneLampPerTwoPoints_AndFlickersTheHalfPoint()
    {
        List<LightBehaviour> lamps = Enumerable.Range(0, 5).Select(_ => new GameObject().AddComponent<LightBehaviour>()).ToList();
        Audience.Audience crowd = Crowd(lamps);
        crowd.Score = 7;
        // A score of 7 is 3.5 lamps: three lit, one flickering for the half, and the rest unlit. A
        // score of 4 lights exactly two.
        crowd.changeLamps();
        Assert.Equal(new[] { LightState.Lit, LightState.Lit, LightState.Lit, LightState.Flicker, LightState.Unlit }, lamps.Select(lamp => lamp.myState));
        crowd.Score = 4;
        crowd.changeLamps();
        Assert.Equal(new[] { LightState.Lit, LightState.Lit, LightState.Unlit, LightState.Unlit, LightState.Unlit }, lamps.Select(lamp => lamp.myState));
    }
}
