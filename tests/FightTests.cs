/*
 * Checks combat on the mothership and what it drops: damage from shots and bombs against the
 * health text, death with its sounds, effects, camera shake and organ drop, the mothership's laser
 * volleys, and the motion of dropped organs and falling bombs. Kill and Organs are shared helpers.
 * Kill brings the ship to 10 health and lands one Shot, and Organs counts the active objects that
 * carry an OrganDestroyer. Some tests rebuild the scene with Host.Clear and Scene.Build to read
 * what the save kept, or reseed Random to reach different death rolls.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Damage, death, the mothership's fire, dropped organs, bombs.</summary>
public class FightTests : SceneTest
{
    static void Kill()
    {
        Wait(0.05f);
        // Setting the slider to 10 puts the ship within one shot of dying, and the waits before
        // and after let the scene start and the death play out.
        Obj("ShipHealthSlider").GetComponent<Slider>().value = 10;
        Scene.Touch(Obj("MotherShip"), "Shot");
        Wait(0.05f);
    }

    /// <summary>
    /// Inactive objects are skipped, so only organs that are out in the scene are counted.
    /// </summary>
    static int Organs() => Host.objects.Count(o => o.activeSelf && o.GetComponent<OrganDestroyer>() != null);

    [Fact]
    public void MothershipTakesTheBoughtShotDamageAndAUBombOnce()
    {
        SaveLoad.SL.ShotDamage = 25;
        SaveLoad.SL.UBombs = 1;
        SaveLoad.SL.Save();
        Wait(0.05f);
        // With ShotDamage 25 the Shot takes 1000 to 975 and the Laser takes nothing, so the text
        // reads 975/1000HP.
        Scene.Touch(Obj("MotherShip"), "Shot");
        Scene.Touch(Obj("MotherShip"), "Laser");
        Assert.Equal("975/1000HP", Text("ShipHealthText"));
        // The one UBomb takes a further 500, down to 475, and the second click finds no bomb and
        // changes nothing.
        Click("UBombButton");
        Wait(0.1f);
        Assert.Equal("475/1000HP", Text("ShipHealthText"));
        Click("UBombButton"); // no bomb left
        Wait(0.1f);
        Assert.Equal("475/1000HP", Text("ShipHealthText"));
        // The rebuild reads the save back, which shows that the used bomb was saved, leaving 0.
        Host.Clear();
        Scene.Build();
        Assert.Equal(0, SaveLoad.SL.UBombs);
    }

    [Fact]
    public void AtZeroHealthTheMothershipDies()
    {
        Kill();
        Assert.True(Human_Manager.manager.BossDead);
        Assert.Null(Obj("MotherShip"));
        Assert.Equal("ShipExplosion", Obj("Camera").GetComponent<AudioSource>().played.name);
        Assert.StartsWith("Death", Obj("ShuttleDeathAudioSource").GetComponent<AudioSource>().played.name);
        Assert.Equal(1, Count("Explosion(Clone)"));
        Assert.Equal(1, Count("Smoke(Clone)"));
        Assert.InRange(Organs(), 1, 4);
        // On death the camera is shaken away from the origin, and it is back at zero 0.2s later.
        Assert.NotEqual(Vector3.zero, Obj("Camera").transform.position);
        Wait(0.2f);
        Assert.Equal(Vector3.zero, Obj("Camera").transform.position);
    }

    [Fact]
    public void TheDeathClipPlaysAtItsPitchAndAtMostFourOrgansDrop()
    {
        // For each death clip number, pitches lists the pitches that clip may play at, and the
        // index is the digit after "Death" in the clip name.
        var pitches = new[] { new[] { 1f, 1.3f }, new[] { 1f, 1.3f }, new[] { 1f, 1.5f }, new[] { 1f } };
        var seen = new HashSet<string>();
        for (int seed = 0; seed < 40; seed++)
        {
            Host.Clear();
            UnityEngine.Random.InitState(seed);
            Scene.Build();
            Kill();
            AudioSource death = Obj("ShuttleDeathAudioSource").GetComponent<AudioSource>();
            Assert.Contains(death.pitch, pitches[death.played.name[5] - '0']);
            seen.Add(death.played.name + death.pitch);
            Assert.InRange(Organs(), 0, 4);
        }
        // Over 40 seeds every clip and pitch pair is expected to occur, and 2+2+2+1 gives 7 pairs.
        Assert.Equal(7, seen.Count);
    }

    [Fact]
    public void MothershipFiresAVolleyOncePerRateOfFireOverRoFAug()
    {
        SaveLoad.SL.RoFAug = 2;
        Wait(0.05f);
        // With RoFAug 2 one GM touch fires a volley of two lasers, a touch at 0.45s adds none, and
        // one at 0.6s adds two more.
        Scene.Touch(Obj("MotherShip"), "GM", true);
        Assert.Equal(2, Count("Laser(Clone)"));
        Assert.Equal("HumanLaser", Obj("Camera").GetComponent<AudioSource>().played.name);
        Wait(0.4f);
        Scene.Touch(Obj("MotherShip"), "GM", true);
        Assert.Equal(2, Count("Laser(Clone)"));
        Wait(0.15f);
        Scene.Touch(Obj("MotherShip"), "GM");
        Assert.Equal(4, Count("Laser(Clone)"));
    }

    [Fact]
    public void NoVolleyForOtherTagsOrWhileTheAlienIsDead()
    {
        Wait(0.05f);
        // A Shot touch fires nothing, and neither does a GM touch once AlienAlive is false.
        Scene.Touch(Obj("MotherShip"), "Shot", true);
        Human_Manager.manager.AlienAlive = false;
        Scene.Touch(Obj("MotherShip"), "GM", true);
        Assert.Equal(0, Count("Laser(Clone)"));
    }

    [Fact]
    public void DroppedOrgansFlyOutSpinHomeOnTheAlienAndVanishOnTouchingIt()
    {
        Wait(0.05f);
        GameObject organ = Object.Instantiate(Obj("Heart"), new Vector3(0, 5, 0), Quaternion.identity);
        // A new organ is launched upward at 6 with a random sideways speed between -10 and 11.
        Assert.Equal(6, organ.GetComponent<Rigidbody2D>().velocity.y);
        Assert.InRange(organ.GetComponent<Rigidbody2D>().velocity.x, -10, 11);
        Wait(0.2f);
        // After 0.2s the organ has turned 120 degrees and dropped from 5 to 2, after 1.2s it is at
        // -3, and touching the Alien removes it.
        Assert.Equal(120, organ.transform.rotation.eulerAngles.z, 3);
        Assert.Equal(2, organ.transform.position.y, 3);
        Wait(1f);
        Assert.Equal(-3, organ.transform.position.y, 3);
        Scene.Touch(organ, "Alien");
        Wait(0.05f);
        Assert.False(organ);
    }

    [Fact]
    public void BombsFallAndExplodeOrAreRemovedOnTouchingTerrain()
    {
        GameObject bomb = Object.Instantiate(Obj("MotherShipBomb"), Vector3.zero, Quaternion.identity);
        // At 0.4s the bomb has fallen and still shows, by 0.6s it has exploded with its sprite
        // hidden, and the object is gone 1s later.
        Wait(0.4f);
        Assert.True(bomb.transform.position.y < 0);
        Assert.True(bomb.GetComponent<SpriteRenderer>().enabled);
        Wait(0.2f);
        Assert.False(bomb.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("BombExplosion", bomb.GetComponent<AudioSource>().played.name);
        Assert.Equal(1, Count("Explosion(Clone)"));
        Wait(1f);
        Assert.False(bomb);

        GameObject motherBomb = Object.Instantiate(Obj("MotherBomb"), Vector3.zero, Quaternion.identity);
        Wait(0.1f);
        Assert.True(motherBomb.transform.position.y < 0);
        // A MotherBomb survives a Shot and is removed only on touching Terrain, while the
        // MotherBomb object it was cloned from stays.
        Scene.Touch(motherBomb, "Shot");
        Wait(0.05f);
        Assert.True(motherBomb);
        Scene.Touch(motherBomb, "Terrain");
        Wait(0.05f);
        Assert.False(motherBomb);
        Assert.True(Obj("MotherBomb"));
    }
}
