/*
 * Tests in-app purchases, ad removal, social gateways and device sharing, rating and promotion.
 * Shop builds the store scene inside Engine.Build, wiring the money text, spirit pooler, purchase
 * feedback and restore overlay, then runs one frame before the test acts. Paid wraps a bare
 * product id in purchase event arguments, so each test can feed ProcessPurchase directly without a
 * real store.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;
using Xunit;

// Purchaser's store and ad removal outlive a test: each case holds whatever ran before.
public class StoreSocialTests : EngineTest
{
    GameObject events, overlay;
    Purchaser purchaser;
    Text money;

    void Shop()
    {
        Engine.Build(() =>
        {
            events = Make<Transform>("EventSystem", null, "Event System").gameObject;
            purchaser = Make<Purchaser>("Purchaser");
            money = Make<Text>("Money", null, "Money Text");
            var text = money.gameObject.AddComponent<MoneyText>();
            text.spirit = Make<Transform>("Spirit");
            // A curve with one key at value 1 keeps the money animation constant.
            text.animationMotion = new CurveTicker { curve = new AnimationCurve(new Keyframe(0, 1)) };
            var pooler = Make<Pooler>("Pooler");
            pooler.poolPrefab = Make<Poolable>("Spirit", null, "Spirit").gameObject;
            // The prefab is deactivated so it stays out of the Spirit-tagged count taken after a
            // purchase.
            pooler.poolPrefab.SetActive(false);
            Make<IAPFeedbackSpiritCreator>("Feedback").spiritPooler = pooler;
            var lockOverlay = Make<RestorePurchasesOverlayActivator>("Lock");
            lockOverlay.overlay = overlay = new GameObject("Overlay");
            lockOverlay.IAPShop = new GameObject("IAP Shop");
            // The shop starts inactive while the overlay starts active; the tests check how the
            // overlay changes.
            lockOverlay.IAPShop.SetActive(false);
        });
        Engine.Frame();
    }

    static PurchaseEventArgs Paid(string id)
    {
        return new PurchaseEventArgs(new Product(new ProductDefinition { id = id }));
    }

    [Fact]
    public void ShopSellsSpiritsOnlyWhenPaid()
    {
        Shop();
        var item = Make<PurchaseableItem>("Tier 2");
        item.itemId = "sbr_spirits_tier_2";
        // Buying only starts the purchase: money stays at 0 and input stays on until
        // ProcessPurchase runs.
        purchaser.BuyItem(item);
        Assert.True(Purchaser.InitializingDone);
        Assert.True(events.activeSelf);
        Assert.Equal(0, InfiniteDataManager.GetMoneyAmount());

        // Turning input off hides the event system and shows the overlay; a processed purchase
        // restores both.
        Purchaser.ToggleInput(false);
        Engine.Frame();
        Assert.False(events.activeSelf);
        Assert.True(overlay.activeSelf);
        purchaser.ProcessPurchase(Paid(item.itemId));
        Engine.Frame();
        // A tier 2 purchase is expected to show 36000 in the money text and spawn 20 spirits.
        Assert.Equal("36000", money.text);
        Assert.Equal(20, GameObject.FindGameObjectsWithTag("Spirit").Length);
        Assert.Equal(new[] { "event:/Fubu/IAP Spirits" }, Played());
        Assert.Equal(item.itemId, Assert.Single(Analytics.events).Key);
        // The single analytics event, keyed by product id, carries the current game time, read
        // here by adding zero.
        Assert.Equal(InfiniteDataManager.AddGameTime(0), Analytics.events[0].Value["Game Time"]);
        Assert.True(events.activeSelf);
        Assert.False(overlay.activeSelf);
    }

    [Fact]
    public void UnknownProductGrantsNothingAndRemovedAdsStayAway()
    {
        Shop();
        var button = Make<RemoveAdsButton>("Remove Ads").gameObject;
        // A known product without store data prices as "-", while an id the purchaser doesn't know
        // gives null.
        Assert.Equal("-", Purchaser.GetPriceForProduct("sbr_remove_ads"));
        Assert.Null(Purchaser.GetPriceForProduct("sbr_gold"));
        purchaser.RestorePurchases();
        // Restoring purchases leaves the lock off, and the restore timeout turns input back on
        // after it was switched off.
        Assert.False(Purchaser.PurchasingInputLockOn);
        Purchaser.ToggleInput(false);
        Make<RestorePurchasesOverlayEvents>("Timer").TimeOutRestorePurchases();
        Assert.True(events.activeSelf);

        // An unknown product adds no money and logs no analytics event.
        purchaser.ProcessPurchase(Paid("sbr_gold"));
        Assert.Equal(0, InfiniteDataManager.GetMoneyAmount());
        Assert.Empty(Analytics.events);

        // With an interval of 1 an ad shows on the first frame; after ads are removed a second
        // manager shows none, so the count stays at 1 and the button hides.
        Make<InterludeAdManager>("Ads").adInterval = 1;
        Engine.Frame();
        purchaser.ProcessPurchase(Paid("sbr_remove_ads"));
        Make<InterludeAdManager>("Ads").adInterval = 1;
        Engine.Frame();
        Assert.Equal(1, UnityEngine.Advertisements.Advertisement.shows);
        Assert.True(InfiniteDataManager.AreAdsRemoved());
        Assert.False(button.activeSelf);
    }

    [Fact]
    public void GatewayFromTheStartSignsInReportsAndShowsScreens()
    {
        Engine.Build(() =>
        {
            // Pointing the tutorial name at Menu lets the start scene reach the menu while still
            // signing in.
            Make<InfiniteStartScene>("Start").tutorialSceneName = "Menu";
            Make<LoadingScreen>("Loading");
        });
        Engine.Frame();
        var menu = Make<MainMenuSettings>("Settings");
        // Receiving the same skin twice levels it up, which reports the character level-up
        // achievement at 100.
        InfiniteDataManager.SkinReceived("Red Bug");
        InfiniteDataManager.SkinReceived("Red Bug");
        menu.ShowLeaderboards();
        menu.ShowAchievements();
        Assert.True(Social.localUser.authenticated);
        Assert.Equal(100.0, Social.reportedProgress["gp_level_up_character"]);
        Assert.Equal("gp_high_score", GooglePlayGames.PlayGamesPlatform.Instance.shownLeaderboard);
        Assert.Equal(1, Social.achievementsUIShown);
    }

    [Fact]
    public void UnmappedAchievementIsSkippedAndGameCenterUsesItsIds()
    {
        // With no gateway made yet this report goes nowhere, and "Fubu 10" has no mapping, so
        // progress stays empty.
        InfiniteSocialGateway.ReportAchievement("Score 50");
        Make<InfiniteGameCenterGateway>("Gateway");
        Make<InfiniteGooglePlayGateway>("Gateway");
        InfiniteSocialGateway.ReportAchievement("Fubu 10");
        Assert.Empty(Social.reportedProgress);
        // Although the Google Play gateway is made second, reports and the leaderboard use the gc_
        // ids.
        InfiniteSocialGateway.ReportAchievement("Score 50");
        Assert.Equal(new[] { "gc_score_50" }, Social.reportedProgress.Keys);
        InfiniteSocialGateway.Instance.ShowLeaderboardUI();
        Assert.Equal("gc_high_score", GameCenterPlatform.shownLeaderboard);
    }

    [Fact]
    public void ShareRateAndPromoUseTheDevice()
    {
        RateMyApp rate = null;
        ShareButton share = null;
        PromoPopup popup = null;
        Engine.Build(() =>
        {
            events = Make<Transform>("EventSystem", null, "Event System").gameObject;
            share = Make<ShareButton>("Share");
            rate = Make<RateMyApp>("Rate");
            rate.RateSettings = new RateMyAppSettings { Title = "Rate Title", Message = "Rate Message", RateItButtonText = "Rate It", RemindMeLaterButtonText = "Remind Me Later", DontAskButtonText = "Don't Ask" };
            rate.gameObject.AddComponent<RateMyAppPopulator>();
            popup = Make<PromoPopup>("Promo Popup");
        });
        Engine.Frame();
        share.Share();
        Make<PromoButton>("Promo").OpenPromotion();
        Assert.True(NPBinding.Sharing.lastSheet.screenShotAttached);
        Assert.True(events.activeSelf);
        // The asserted texts differ from the RateSettings given above, so what is shown does not
        // come from those settings.
        Assert.Equal("Enjoying the game?", rate.titleText);
        Assert.Equal("Would you rate it? It only takes a moment.", rate.questionText);
        Assert.Equal(new[] { "Rate it", "Remind me later", "No, thanks" }, rate.buttons);
        Assert.True(rate.reviewAsked);
        Assert.Equal(new[] { PromoButton.url }, Application.OpenedURLs);
        // Unity's null check on the destroyed popup makes this false once the promotion opens.
        Assert.False(popup);
    }
}
