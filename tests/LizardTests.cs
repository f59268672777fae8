/*
 * Each test builds a fresh scene through Host.Scene, as xUnit makes a new instance per test, and
 * steps it with Host.Frame input lines.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LizardTests
{
    readonly Lizard lizard = Host.Scene();
    PlanetScript Planet => lizard.planet.GetComponent<PlanetScript>();

    void Frames(int count, string line)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Frame(lizard, line);
        }
    }

    [Fact]
    public void WalkingTurnsThePlanetAndFacesTheLizard()
    {
        // After 25 Left frames the angle is expected in [20, 30), tile 2.
        Frames(25, "Left");
        Assert.Equal(2, Planet.CurrentTile());
        Assert.True(lizard.facingLeft);
        Assert.True(lizard.animator.GetBool("IsMoving"));
        Assert.Equal(-lizard.speed, lizard.animator.GetFloat("MoveX"));

        Frames(50, "Right");
        Assert.Equal(33, Planet.CurrentTile());
        Assert.False(lizard.facingLeft);
    }

    [Fact]
    public void Fire1PlantsOneTreeOnTheCurrentTile()
    {
        // 125 degrees is tile 12, where the tree is expected; water drops 10 for it and 0.02 per
        // frame.
        Planet.rotationAngle = 125;
        Frames(2, "Fire1");
        Assert.Equal(100 - 10 - 2 * 0.02f, lizard.waterAmount, 4);
        TreeScript tree = Assert.Single(Planet.trees).GetComponent<TreeScript>();
        Assert.Equal(12, tree.GetTile());
    }

    [Fact]
    public void JumpSpraysAheadAndSizzlesOnABurningTreeAcrossTileZero()
    {
        // Planting at 35 degrees puts the tree on tile 3, one of the burning tiles.
        Planet.rotationAngle = 35;
        Host.Frame(lizard, "Fire1");
        Planet.rotationAngle = 355;
        float water = lizard.waterAmount;
        Host.Frame(lizard, "Left Jump");
        ParticleSystem particles = lizard.GetComponent<ParticleSystem>();
        Assert.True(particles.isPlaying);
        Assert.True(lizard.animator.GetBool("IsShootingWater"));
        Assert.Equal(water - 0.1f - 0.02f, lizard.waterAmount, 4);
        Assert.Equal(0.05f, Planet.hums[2]);
        // The spray is expected to lower fire by 0.05 on the five tiles 35, 0, 1, 2 and 3, across
        // tile 0.
        Assert.Equal(new[] { -0.05f, -0.05f, -0.05f, -0.05f, 0.95f }, new[] { Planet.fires[35], Planet.fires[0], Planet.fires[1], Planet.fires[2], Planet.fires[3] });
        Assert.True(lizard.fireExtinguishSound.isPlaying);

        Host.Frame(lizard, "Left");
        Assert.False(particles.isPlaying);

        // Mirrored: a tree on burning tile 33, sprayed from tile 0 while moving right.
        Planet.rotationAngle = 335;
        Host.Frame(lizard, "Fire1");
        Planet.rotationAngle = 5;
        Host.Frame(lizard, "Right Jump");
        Assert.True(lizard.fireExtinguishSound.isPlaying);
    }

    [Fact]
    public void HumidityRefillsOrDrainsWaterUpToOneHundred()
    {
        // Angle 0 is tile 0; humidity 0.7 should add 0.05 a frame, humidity 0 take 0.02, and water
        // cap at 100.
        lizard.waterAmount = 50;
        Planet.hums[0] = 0.7f;
        Host.Frame(lizard, "");
        Assert.Equal(50.05f, lizard.waterAmount, 4);
        Planet.hums[0] = 0;
        Host.Frame(lizard, "");
        Assert.Equal(50.03f, lizard.waterAmount, 4);
        lizard.waterAmount = 99.99f;
        Planet.hums[0] = 0.7f;
        Host.Frame(lizard, "");
        Assert.Equal(100, lizard.waterAmount);
    }

    [Fact]
    public void PlantingTheLastWaterEndsTheGameNextFrame()
    {
        // Water below the 10 a tree costs still plants one, and the GameOver request comes a frame
        // later.
        lizard.waterAmount = 5;
        Host.Frame(lizard, "Fire1");
        Assert.Single(Planet.trees);
        Assert.Null(SceneManager.loadedScene);
        Host.Frame(lizard, "");
        Assert.Equal("GameOver", SceneManager.loadedScene);
    }
}
