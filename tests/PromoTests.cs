/*
 * Tests the promotion scripts: splash and rating settings read from a plist into PlayerPrefs, the
 * rate popup, and the more-games icons that cycle through seven game slots. Fixture files are
 * written to one temporary folder and passed to the components as file URIs. Each test calls
 * Scene.Load first to get a clean scene and clean PlayerPrefs, then builds objects and advances
 * time with Engine.Run or Engine.Frame before asserting.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PromoTests
{
    /// <summary>
    /// Created once per class, with a new GUID in its name so separate runs never share files;
    /// every fixture below is written here.
    /// </summary>
    static readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "promo-" + Guid.NewGuid())).FullName;

    static string Write(string name, byte[] data)
    {
        File.WriteAllBytes(Path.Combine(folder, name), data);
        // A file URI, so a component reads the fixture the same way it would read a server
        // address.
        return new Uri(Path.Combine(folder, name)).AbsoluteUri;
    }

    /// <summary>
    /// Wraps the given key and value lines in a plist dict, which is the layout the settings
    /// readers parse.
    /// </summary>
    static string Settings(string name, string entries) =>
        Write(name, System.Text.Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><plist><dict>\n" + entries + "\n</dict></plist>"));

    // A PNG's signature and header, width wide: all that the image loading reads.
    static string Png(int width)
    {
        byte[] png = new byte[33];
        new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82 }.CopyTo(png, 0);
        // The width is stored as a single byte, so only widths up to 255 come through; the tests
        // use 1 to 7.
        png[19] = (byte)width;
        png[23] = 1;
        return Write("icon" + width + ".png", png);
    }

    [Fact]
    public void Splash_link_stores_the_popup_flag_and_game_slots_and_keeps_them_on_a_failed_read()
    {
        Scene.Load("Main_Menu");
        // Image values are padded with spaces, and the assertion for Image3Url expects them
        // trimmed.
        string slots = string.Concat(Enumerable.Range(1, 7).Select(i => $"<key>Game{i}Url</key><string>game{i}</string>\n<key>Image{i}Url</key><string> image{i} </string>\n"));
        // The Count integer and the trailing Last key check that entries outside the slots do not
        // disturb the slot keys.
        GetSplashLink.mainServerUrl = Settings("splash.plist", "<key>CanshowCustomPopup</key><string>YES</string>\n<key>Count</key><integer>12</integer>\n" + slots + "<key>Last</key><string>end</string>");
        Scene.Make("splash").AddComponent<GetSplashLink>();
        Engine.Run(0.1f);
        Assert.Equal("YES", PlayerPrefs.GetString("CanshowCustomPopup"));
        Assert.Equal("game7", PlayerPrefs.GetString("Game7Url"));
        Assert.Equal("image3", PlayerPrefs.GetString("Image3Url"));

        // A missing file makes the read fail, and the values saved by the first run must stay in
        // place.
        GetSplashLink.mainServerUrl = new Uri(Path.Combine(folder, "missing.plist")).AbsoluteUri;
        Scene.Make("splash").AddComponent<GetSplashLink>();
        Engine.Run(0.1f);
        Assert.Equal("game7", PlayerPrefs.GetString("Game7Url"));
    }

    [Theory]
    [InlineData("<key>Version</key><string>3</string>\n<key>CanRate</key><integer>1</integer>", "1")]
    [InlineData("<key>Version</key><integer>3</integer>\n<key>CanRate</key><string>YES</string>", "YES")]
    public void Rating_stores_CanRate_from_string_integer_and_last_values(string entries, string canRate)
    {
        Scene.Load("Main_Menu");
        Scene.Make("rating").AddComponent<Rating>().serverUrl = Settings("rating.plist", entries);
        Engine.Run(0.1f);
        Assert.Equal(canRate, PlayerPrefs.GetString("CanRate"));
    }

    [Theory]
    [InlineData("YES", true)]
    [InlineData("NO", false)]
    public void Rate_popup_shows_only_on_YES_and_pays_1000_coins_for_a_rating(string flag, bool shown)
    {
        Scene.Load("Main_Menu");
        PlayerPrefs.SetString("CanshowCustomPopup", flag);
        PlayerPrefs.SetInt("coincollected", 50);
        IncentiveRate popup = Scene.Make("incentive").AddComponent<IncentiveRate>();
        // The popup starts hidden, so the assertion shows whether CheckRating switched it on.
        popup.gameObject.SetActive(false);
        Scene.Make("check").AddComponent<CheckRating>().incentiveRating = popup.gameObject;
        Engine.Frame();
        Assert.Equal(shown, popup.gameObject.activeSelf);
        if (!shown) return;
        popup.Clicked();
        Assert.Equal("https://itunes.apple.com/app/id1196144248", Application.openedURL);
        Assert.Equal(1, PlayerPrefs.GetInt("AlreadyRated"));
        // The 50 coins set at the start, plus the 1000 paid for rating.
        Assert.Equal(1050, PlayerPrefs.GetInt("coincollected"));
        Assert.False(popup.gameObject.activeSelf);
    }

    // Slots 1..7 with an image i pixels wide each; slot self is this app's own page.
    static void Slots(int self)
    {
        PlayerPrefs.SetString("CanshowCustomPopup", "YES");
        for (int i = 1; i <= 7; i++)
        {
            // Putting AdsIds.appId in a slot marks it as this app's own page, which the icons must
            // not show.
            PlayerPrefs.SetString("Game" + i + "Url", i == self ? AdsIds.appId : "game" + i);
            // Each image is i pixels wide, so Shown can tell which slot is on screen.
            PlayerPrefs.SetString("Image" + i + "Url", Png(i));
        }
    }

    static int Shown(Component icon) => icon.GetComponent<Image>().overrideSprite.texture.width;

    [Fact]
    public void Menu_icon_turns_through_the_slots_skips_this_app_and_follows_a_drag()
    {
        Scene.Load("Main_Menu");
        Slots(3);
        MoreGamesForMenu icon = Scene.Make("icon", null, typeof(Image), typeof(Button)).AddComponent<MoreGamesForMenu>();
        Engine.Run(0.1f);
        int first = Shown(icon);
        // Cross hides the icon, and activating it again moves it to the next slot.
        icon.Cross();
        icon.gameObject.SetActive(true);
        Engine.Frame();
        // Slots turn through 1 to 6; for example first 6 gives 1. When the result is slot 3, this
        // app's own, slot 7 is shown in its place.
        int second = first % 6 + 1;
        Assert.Equal(second == 3 ? 7 : second, Shown(icon));
        // Each 15.1 second run moves one slot; from second 5 it goes 6, 1, 2, 3, which is four
        // runs, ending on the slot that shows 7.
        for (int slot = second; slot != 3; slot = slot % 6 + 1) Engine.Run(15.1f);
        Assert.Equal(7, Shown(icon));
        icon.ImageClicked();
        Assert.Equal("game7", Application.openedURL);
        Engine.Run(15.1f);
        Assert.Equal(4, Shown(icon));
        icon.ImageClicked();
        Assert.Equal("game4", Application.openedURL);

        // While dragging, the button is disabled so the drop is not taken as a click.
        icon.BeginDrag();
        Assert.False(icon.GetComponent<Button>().enabled);
        Input.mousePosition = new Vector3(300f, 200f);
        icon.Drag();
        Assert.Equal(300f, icon.transform.position.x);
        icon.EndDrag();
        Assert.True(icon.GetComponent<Button>().enabled);
    }

    [Theory]
    [InlineData("NO", 0)]
    [InlineData("YES", 1)]
    public void Promotion_icons_stay_hidden_without_YES_or_with_ads_removed(string flag, int removeAds)
    {
        Scene.Load("Main_Menu");
        PlayerPrefs.SetString("CanshowCustomPopup", flag);
        PlayerPrefs.SetInt("RemoveAds", removeAds);
        GameObject menu = Scene.Make("menu_icon", null, typeof(Image), typeof(Button), typeof(MoreGamesForMenu));
        GameObject end = Scene.Make("end_icon", null, typeof(Image), typeof(MoreGamesForEnd));
        Engine.Frame();
        Assert.False(menu.activeSelf || end.activeSelf);
    }

    [Fact]
    public void End_icon_picks_its_slot_by_the_count_parity_and_slot_7_for_this_app()
    {
        Scene.Load("Final");
        Slots(4);
        // The static count carries over between icons and tests, so it is reset before the first
        // icon.
        MoreGamesForEnd.number = 0;
        // The first icon counts 1 (odd): its own slot; the second counts 2: slot 1 + 3, this app.
        foreach ((int item, int shown) in new[] { (2, 2), (1, 7) })
        {
            MoreGamesForEnd icon = Scene.Make("icon", null, typeof(Image)).AddComponent<MoreGamesForEnd>();
            icon.itemNumber = item;
            Engine.Run(0.1f);
            Assert.Equal(shown, Shown(icon));
            icon.ImageClicked();
            Assert.Equal("game" + shown, Application.openedURL);
        }
    }
}
