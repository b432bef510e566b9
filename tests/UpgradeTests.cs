/*
 * Checks the upgrade screen against the save: organ counts and costs shown at start, which buttons
 * can be bought, what each purchase spends and saves, the caps, the simple health upgrade and
 * saving across runs. Each test sets SaveLoad fields before its first wait so the scene reads them
 * as it starts. A Host.Clear followed by Scene.Build stands for the next run reading the save.
 */
using UnityEngine;
using Xunit;

/// <summary>The upgrade screen, buying upgrades, the simple health upgrade, the save.</summary>
public class UpgradeTests : SceneTest
{
    static SaveLoad SL => SaveLoad.SL;

    [Fact]
    public void UpgradeScreenOpensFromTheSaveAndDisablesWhatCantBeBought()
    {
        SL.Heart = 12;
        SL.HSlider = 2;
        SL.Eye = 9;
        SL.Uterus = 5;
        SL.Hand = SL.Foot = 20;
        SL.RofSlider = 10;
        SL.LIntestine = SL.SIntestine = 20;
        SL.SIntestine1 = 3;
        Wait(0.05f);
        Assert.Equal("12", Text("HeartText"));
        // The default Heart cost is 10, so 12 hearts can buy health, and HSlider 2 sets the health
        // slider to 2.
        Assert.Equal("Required: 10", Text("ReqHeartText"));
        Assert.Equal("Requiredx2: 4", Text("ReqHFText"));
        Assert.Equal(2, OrganValues.OV.Health.value);
        Assert.True(Interactable("HealthB"));
        Assert.True(Interactable("BombB"));
        // With these amounts ShieldB, DamageB and RoFB are expected to be disabled, while HealthB
        // and BombB stay enabled.
        Assert.False(Interactable("ShieldB"));
        Assert.False(Interactable("DamageB"));
        Assert.False(Interactable("RoFB"));
    }

    [Fact]
    public void BuyingEachUpgradeSpendsRaisesTheCostRoundedDownAdvancesAndSaves()
    {
        SL.Heart = SL.Eye = SL.Uterus = SL.Hand = SL.Foot = SL.LIntestine = SL.SIntestine = SL.SIntestine1 = 30;
        SL.HeartCounter = 13;
        SL.LICounter = 5;
        SL.SICounter1 = 1;
        SL.HandCounter = 5;
        SL.EyeCounter = 11;
        Wait(0.05f);
        foreach (string b in new[] { "HealthB", "DamageB", "RoFB", "BombB", "ShieldB" }) { Click(b); }
        // Buying health spends the 13 Heart cost and raises the cost to 16, which the text shows
        // at once.
        Assert.Equal("Required: 16", Text("ReqHeartText"));
        Assert.Equal(1, OrganValues.OV.Shield.value);
        SL.Eye = 77;
        // The update button only refreshes the text, and Eye at 77 is not saved, since the rebuild
        // reads back 19.
        Click("UpdateValuesButton");
        Assert.Equal("77", Text("EyeText"));
        Host.Clear();
        Scene.Build(); // the next run reads what was saved
        // Each purchase takes its counter in organs, so Heart goes from 30 to 17 by 13, Eye from
        // 30 to 19 by 11 with its cost raised to 14, and Uterus from 30 to 25 by the default 5.
        Assert.Equal(new[] { 17f, 16, 100, 1 }, new[] { SL.Heart, SL.HeartCounter, SL.AHealth, SL.HSlider });
        Assert.Equal(new[] { 25f, 7, 26, 6, 29, 1, 15, 1 }, new[] { SL.LIntestine, SL.LICounter, SL.SIntestine, SL.SICounter, SL.SIntestine1, SL.SICounter1, SL.ShotDamage, SL.DSlider });
        Assert.Equal(new[] { 25f, 7, 26, 6, 2, 1 }, new[] { SL.Hand, SL.HandCounter, SL.Foot, SL.FootCounter, SL.RoFAug, SL.RofSlider });
        Assert.Equal(new[] { 25f, 1 }, new[] { SL.Uterus, SL.UBombs });
        Assert.Equal(new[] { 19f, 14, 1, 1 }, new[] { SL.Eye, SL.EyeCounter, SL.AShield, SL.SHSlider });
    }

    [Fact]
    public void UpgradesStopAtTheirCaps()
    {
        SL.Heart = SL.Eye = SL.Uterus = SL.Hand = SL.Foot = SL.LIntestine = SL.SIntestine = SL.SIntestine1 = 300;
        // Each upgrade sits one step under its cap, so only the first of the two rounds of clicks
        // buys anything. HSlider stops at 14, the other sliders at 10 and UBombs at 3, and each
        // organ is paid once, such as Heart going from 300 to 290.
        SL.HSlider = 13;
        SL.DSlider = SL.RofSlider = SL.SHSlider = 9;
        SL.UBombs = 2;
        Wait(0.05f);
        foreach (string b in new[] { "HealthB", "DamageB", "RoFB", "BombB", "ShieldB", "HealthB", "DamageB", "RoFB", "BombB", "ShieldB" }) { Click(b); }
        Assert.Equal(new[] { 14f, 10, 10, 10, 3 }, new[] { SL.HSlider, SL.DSlider, SL.RofSlider, SL.SHSlider, SL.UBombs });
        Assert.Equal(new[] { 290f, 296, 296, 290, 295 }, new[] { SL.Heart, SL.LIntestine, SL.Hand, SL.Eye, SL.Uterus });
    }

    [Fact]
    public void AButtonIsDisabledWhenTheNextUpgradeCantBePaid()
    {
        SL.Heart = 10;
        SL.Uterus = 10;
        Wait(0.05f);
        // Buying health spends all 10 hearts and disables its button, but the bomb costs 5, so one
        // more can be bought before its button disables.
        Click("HealthB");
        Click("BombB");
        Assert.False(Interactable("HealthB"));
        Assert.True(Interactable("BombB"));
        Click("BombB");
        Assert.False(Interactable("BombB"));
        // A disabled button ignores the click, leaving all 100 hearts.
        SL.Heart = 100;
        Click("HealthB");
        Assert.Equal(100, SL.Heart);
    }

    [Fact]
    public void SimpleHealthUpgradeCosts4Then8Then12Hearts()
    {
        SL.Heart = 30;
        Wait(0.05f);
        // The costs of 4, 8 and 12 take 30 hearts down to 6, the fourth click needs 16 and does
        // nothing, and AHealth ends at 300.
        for (int i = 0; i < 4; i++) { Click("UpgradesButton"); }
        Assert.Equal(6, SL.Heart);
        Assert.Equal(300, SL.AHealth);
        Host.Clear();
        Scene.Build(); // the next run keeps the cost at 16
        // The cost of 16 kept from the last run takes exactly 16 hearts down to 0.
        SL.Heart = 16;
        Wait(0.05f);
        Click("UpgradesButton");
        Assert.Equal(0, SL.Heart);
    }

    [Fact]
    public void ProgressIsSavedAndReadBackInTheNextRun()
    {
        SL.Heart = 7;
        SL.RofSlider = 3;
        SL.Save();
        Host.Clear();
        Scene.Build();
        Assert.Equal(7, SL.Heart);
        Assert.Equal(3, SL.RofSlider);
    }

    [Fact]
    public void ANewGameStartsAtItsValuesWithNoSave()
    {
        Assert.Equal(new[] { 10f, 10, 4, 4, 4, 4, 4, 5, 1, 10, 0, 0 },
            new[] { SL.HeartCounter, SL.EyeCounter, SL.LICounter, SL.SICounter, SL.SICounter1, SL.HandCounter, SL.FootCounter, SL.UCounter, SL.RoFAug, SL.ShotDamage, SL.Heart, SL.UBombs });
    }
}
