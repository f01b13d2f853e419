/*
 * Checks the Gunselection scene's shops: the primary item picker with its buy and equip state, the
 * secondary-gun carousel with its slide lock, the grenade and health extras, the next and back
 * navigation, and the turning preview model. Coins, purchases and counts are read back from
 * PlayerPrefs, and a failed buy is detected by the insufficient-funds controller that has been put
 * on the "insuff" animator. The static selections GunSecondry.seconndryselectedgun and
 * Gunnext.primaryselectedgun outlive a scene, so tests that depend on them reset them first.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ShopTests : GameTest
{
    [Fact]
    public void EachShopItemShowsOnlyItsOwnModelPriceBuyButtonAndDescription()
    {
        Gunnext shop = Open<Gunnext>("Gunselection");
        // Each entry pairs a select button with the widgets only it should show. The pistol has no
        // price or buy button, and M4's model field is named MP4_O.
        var items = new (Action select, GameObject[] own)[]
        {
            (shop.Pistol, new[] { shop.Pistol_O, shop.PistolDesc }),
            (shop.AK47, new[] { shop.AK47_O, shop.AK47Price, shop.AK47BuyBtn, shop.AK47Desc }),
            (shop.MP5, new[] { shop.MP5_O, shop.MP5Price, shop.MP5BuyBtn, shop.MP5Desc }),
            (shop.M4, new[] { shop.MP4_O, shop.M4Price, shop.M4BuyBtn, shop.M4Desc }),
            (shop.GrenadeSelect, new[] { shop.Grenadier, shop.GrenadePrice, shop.GreBuyBtn, shop.GrenDesc }),
        };
        foreach (var (select, own) in items)
        {
            select();
            // After every selection the test checks the whole set of widgets, so a widget left
            // over from an earlier item would fail the check.
            foreach (GameObject widget in items.SelectMany(item => item.own))
                Assert.Equal(own.Contains(widget), widget.activeSelf);
        }
        Assert.True(shop.TotalGrenades.enabled);
    }

    [Fact]
    public void BuyingTakesThePriceAndTooFewCoinsTakeNothing()
    {
        Gunnext shop = Open<Gunnext>("Gunselection");
        PlayerPrefs.SetInt("coins", 2000);
        shop.M4();
        // M4 costs 500 (2000 → 1500) and its "buyM4" key marks it as owned. Reselecting it then
        // shows Equipped in place of a buy button.
        shop.buygun();
        Assert.Equal(1500, PlayerPrefs.GetInt("coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("buyM4"));
        shop.Pistol();
        shop.M4();
        Assert.False(shop.M4BuyBtn.activeSelf);
        Assert.True(shop.EquippedText.activeSelf);

        shop.GrenadeSelect();
        // The grenade costs the remaining 1500 coins, so the AK47 buy that follows finds 0 coins,
        // takes nothing and plays the insufficient-funds animation.
        shop.buygun();
        Assert.Equal(0, PlayerPrefs.GetInt("coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("TotalGrenades"));
        shop.AK47();
        shop.buygun();
        Assert.Equal(0, PlayerPrefs.GetInt("buyAk47"));
        Assert.Same(shop.insufficenttext, shop.insuff.GetComponent<Animator>().runtimeAnimatorController);
    }

    [Fact]
    public void NextOpensTheLoadingScreenAfterOneRealSecond()
    {
        Open<GameManager>("MainMenu");
        Gunnext shop = Open<Gunnext>("Gunselection");
        shop.nextbutton();
        // With time stopped, the one-second delay before LoadingScene can only pass in real time.
        // The flags set on the way mark the trip as coming from the shop and not from level
        // selection.
        Time.timeScale = 0;
        Engine.Run(0.9f);
        Assert.Equal("Gunselection", Engine.activeScene);
        Engine.Run(0.2f);
        Assert.Equal("LoadingScene", Engine.activeScene);
        Assert.True(GameManager.instance.FromGunSelection);
        Assert.False(GameManager.instance.fromlevelselection);
    }

    [Fact]
    public void SecondaryCarouselSlidesAndIgnoresPressesWhileMoving()
    {
        GunSecondry.seconndryselectedgun = 0;
        GunSecondry carousel = Open<GunSecondry>("Gunselection");
        // The second next comes while the first slide is still moving and is ignored. Otherwise
        // two presses would have reached the sniper instead of the shotgun.
        carousel.next();
        Engine.Frame();
        carousel.next();
        // saveguntransform already holds the slide's target y of -8.6 before the move ends, and
        // the carousel reaches it within 1.1 s.
        Assert.Equal(-8.6f, carousel.saveguntransform.position.y, 3);
        Engine.Run(1.1f);
        Assert.Equal(new Vector3(0, -8.6f, 0), carousel.transform.position);
        Assert.Equal("Shot Gun", carousel.gunname.text);
        carousel.next();
        Engine.Run(1.1f);
        Assert.Equal("Sniper", carousel.gunname.text);
        carousel.previous();
        Engine.Run(1.1f);
        Assert.Equal(new Vector3(0, -8.6f, 0), carousel.transform.position);
    }

    [Fact]
    public void SecondaryGunsCostTheirPriceAndTheEquippedOneOpensNextTime()
    {
        GunSecondry.seconndryselectedgun = 0;
        GunSecondry carousel = Open<GunSecondry>("Gunselection");
        PlayerPrefs.SetInt("coins", 17000);
        carousel.next();
        Engine.Run(1.1f);
        Assert.Equal("5000$", carousel.price.text);
        // Shotgun 5000 (17000 → 12000) and sniper 12000 (→ 0). The second buy also equips, which
        // stores secondarygun = 2.
        carousel.buygun();
        Assert.Equal(12000, PlayerPrefs.GetInt("coins"));
        carousel.next();
        Engine.Run(1.1f);
        Assert.Equal("12000$", carousel.price.text);
        carousel.buygun();
        Assert.Equal(0, PlayerPrefs.GetInt("coins"));
        Engine.Frame();
        Assert.True(carousel.equiped.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("secondarygun"));

        // Clearing the saved key makes the shotgun unowned again, so with 0 coins its buy has to
        // fail.
        PlayerPrefs.SetInt("secondarygun", 0);
        carousel.previous();
        Engine.Run(1.1f);
        carousel.buygun();
        Assert.Equal(0, PlayerPrefs.GetInt("secondarygun"));
        Assert.Same(carousel.insufficenttext, carousel.insuff.GetComponent<Animator>().runtimeAnimatorController);
        // gunequiped writes the static selection that the next scene load reads, so reopening the
        // shop starts the carousel at the shotgun's position.
        carousel.gunequiped();
        Assert.Equal(1, GunSecondry.seconndryselectedgun);

        carousel = Open<GunSecondry>("Gunselection");
        Engine.Run(1.1f);
        Assert.Equal(new Vector3(0, -8.6f, 0), carousel.transform.position);
        Assert.Equal("Shot Gun", carousel.gunname.text);
    }

    [Fact]
    public void GrenadesAndHealthPacksCostTheirPriceAndTooFewCoinsChangeNothing()
    {
        GunSelectionController extras = Open<GunSelectionController>("Gunselection");
        PlayerPrefs.SetInt("coins", 25000);
        // One grenade plus one health pack uses up all 25000 coins. The repeat buys at 0 coins
        // leave both counts at 1.
        extras.buy_gernaid();
        extras.buy_health();
        Assert.Equal(0, PlayerPrefs.GetInt("coins"));
        extras.buy_gernaid();
        extras.buy_health();
        Assert.Equal(1, PlayerPrefs.GetInt("gerNum"));
        Assert.Equal(1, PlayerPrefs.GetInt("healNum"));
        Assert.Equal(0, PlayerPrefs.GetInt("coins"));
        Assert.Same(extras.insufficenttext, extras.insuff.GetComponent<Animator>().runtimeAnimatorController);
    }

    [Fact]
    public void ExtrasPanelsSwitchAndBackOpensLevelSelection()
    {
        GunSelectionController extras = Open<GunSelectionController>("Gunselection");
        // Each extras button shows its own model, add button and name on the shared panel and
        // hides the other's. Back returns to the gun panel without touching insuff1's animator.
        extras.gernaid();
        Assert.True(extras.gernaidmodel.activeSelf && extras.gerhealthpanel.activeSelf && extras.gernaidaddbutton.activeSelf);
        Assert.False(extras.healthmodel.activeSelf || extras.gunselectionPanel.activeSelf);
        extras.health();
        Assert.False(extras.gernaidmodel.activeSelf || extras.gernaidaddbutton.activeSelf || extras.gernaidname.activeSelf);
        Assert.True(extras.healthmodel.activeSelf && extras.healthaddbutton.activeSelf && extras.healthname.activeSelf && extras.gerhealthpanel.activeSelf);
        extras.backbuttonGernaid();
        Assert.True(extras.gunselectionPanel.activeSelf);
        Assert.False(extras.healthmodel.activeSelf || extras.healthaddbutton.activeSelf);
        Assert.Null(extras.insuff1.GetComponent<Animator>().runtimeAnimatorController);
        extras.back();
        Engine.Frame();
        Assert.Equal("LevelSelection", Engine.activeScene);
    }

    [Fact]
    public void PreviewModelTurnsOnTheAxisItsTagPicks()
    {
        Open<Gunnext>("Gunselection");
        GameObject model = Object.FindObjectOfType<gunrotation>().gameObject;
        // The model's tag picks the axis: "shoort" turns about x, "Pistol" about +y and "Rifle"
        // about −y, each at 15° per second.
        foreach (var (tag, turn) in new[] { ("shoort", Quaternion.Euler(15, 0, 0)), ("Pistol", Quaternion.Euler(0, 15, 0)), ("Rifle", Quaternion.Euler(0, -15, 0)) })
        {
            model.tag = tag;
            model.transform.rotation = Quaternion.identity;
            Engine.Run(1);
            Quaternion rotation = model.transform.rotation;
            // Quaternions are compared component by component within 1e-4, because exact float
            // equality would fail after a second of stepping.
            Assert.Equal(new[] { turn.x, turn.y, turn.z, turn.w }, new[] { rotation.x, rotation.y, rotation.z, rotation.w }, (a, b) => Math.Abs(a - b) < 1e-4);
        }
    }
}
