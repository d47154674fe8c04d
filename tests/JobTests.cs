/*
 * Drives the menu and both rounds through the Engine exactly as a typed session would. Each test
 * builds an Engine, which starts on the menu, and loads a round where needed. It then feeds
 * commands through Run, whose captured text holds the sounds, refusals and state dumps. Script
 * fields are read back by name through reflection, so the assertions see the same fields Print
 * does.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine.UI;
using Xunit;

// The engine's stand-ins hold static state, as the engine does.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs of the menu and of both rounds, through the example's own loader, clicks and frames.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Each entry is two matching card numbers. The first five pairs use cards 1 to 10 and the last
    /// four use cards 11 to 18, so a prefix of the table covers a whole board.
    /// </summary>
    private static readonly int[][] pairs = { new[] { 1, 4 }, new[] { 2, 3 }, new[] { 5, 9 }, new[] { 6, 10 }, new[] { 7, 8 }, new[] { 11, 13 }, new[] { 12, 14 }, new[] { 15, 16 }, new[] { 17, 18 } };

    /// <summary>
    /// Both round scenes, so each theory fed by this runs once per board size.
    /// </summary>
    public static TheoryData<string> Rounds => new TheoryData<string> { "10araba", "15araba" };

    /// <summary>
    /// Swaps the process-wide console writer for a fresh one, so the returned text holds only what
    /// these commands printed. Because Command ends with Print, that text includes the sound lines,
    /// refusals and the full field dump after every command.
    /// </summary>
    private static string Run(Engine engine, params string[] commands)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        foreach (var command in commands)
        {
            engine.Command(command);
        }
        return output.ToString();
    }

    /// <summary>
    /// Returns dynamic so a test can compare a float, a bool or a GameObject field without casts. A
    /// field name absent from the script fails on the null FieldInfo.
    /// </summary>
    private static dynamic Get(Engine engine, string field) => engine.Script.GetType().GetField(field).GetValue(engine.Script);

    /// <summary>
    /// The constructor has already loaded the menu, and Load then replaces Script with a fresh
    /// round script and its own new objects.
    /// </summary>
    private static Engine Round(string scene)
    {
        var engine = new Engine();
        engine.Load(scene);
        return engine;
    }

    /// <summary>
    /// Ten cards make five pairs on the 10araba board; any other scene gets all nine pairs for its
    /// eighteen cards.
    /// </summary>
    private static int[][] Pairs(string scene) => pairs.Take(scene == "10araba" ? 5 : 9).ToArray();

    /// <summary>
    /// Both rounds use these same handler names, which the Engine's static constructor wires for n
    /// from 1 to 18.
    /// </summary>
    private static string Card(int n) => "araba10kart" + n + "sc";

    [Fact]
    public void PlayShowsTheCountPanel()
    {
        var engine = new Engine();
        var menu = (AnaMenuScript)engine.Script;
        // Opening how-to-play first makes the check below prove that oynaScript hides its panel
        // again.
        Run(engine, "nasilOynaScript");
        // A sound plays inside the handler, before the frame and the state dump, so it is the
        // first printed line.
        Assert.StartsWith("sound: ButontikSes", Run(engine, "oynaScript"));
        Assert.True(menu.kartSayi.activeSelf);
        Assert.False(menu.nasilOynanirImg.activeSelf);
    }

    [Fact]
    public void HowToPlayResetsTheChoiceSoANewCountCanBePicked()
    {
        var engine = new Engine();
        var menu = (AnaMenuScript)engine.Script;
        Run(engine, "oynaScript", "button15", "buttonsilahScript");
        Assert.StartsWith("sound: ButontikSes", Run(engine, "nasilOynaScript"));
        Assert.True(menu.nasilOynanirImg.activeSelf);
        Assert.All(new[] { menu.kartSayi, menu.KategoriSec, menu.tik1, menu.tik2, menu.tik3, menu.tik4, menu.tik5, menu.tik6 }, shown => Assert.False(shown.activeSelf));
        Assert.All(new[] { menu.bool15, menu.bool20, menu.bool25, menu.boolaraba, menu.boolsilah, menu.booloyun }, Assert.False);
        Assert.All(new[] { menu.sayibut1, menu.sayibut2, menu.sayibut3, menu.arababut, menu.silahbut, menu.oyunbut }, button => Assert.True(button.interactable));
        Run(engine, "oynaScript", "button25");
        Assert.True(menu.bool25);
    }

    [Theory]
    [InlineData("button15", "bool15", "tik1")]
    [InlineData("button20", "bool20", "tik2")]
    [InlineData("button25", "bool25", "tik3")]
    public void PickingACountLocksTheCountButtons(string handler, string flag, string tick)
    {
        var engine = new Engine();
        var menu = (AnaMenuScript)engine.Script;
        // kartSayi matches the hidden-at-first pattern, so the click stops at the inside check
        // before any handler runs.
        Assert.Contains("refused: " + handler + ": kartSayi is hidden", Run(engine, handler));
        Run(engine, "oynaScript");
        Assert.StartsWith("sound: ButontikSes", Run(engine, handler));
        Assert.True(Get(engine, flag));
        Assert.True(Get(engine, tick).activeSelf);
        Assert.True(menu.KategoriSec.activeSelf);
        // Three refusals split the output into four pieces. This proves every count button is now
        // locked, including the one just picked.
        Assert.Equal(3, Run(engine, "button15", "button20", "button25").Split("is not interactable").Length - 1);
        Assert.Equal(1, new[] { menu.bool15, menu.bool20, menu.bool25 }.Count(set => set));
    }

    [Theory]
    [InlineData("button15", "10araba")]
    [InlineData("button20", "15araba")]
    [InlineData("button25", "menu")]
    public void TheCarCategoryLoadsTheRoundOfTheCount(string count, string scene)
    {
        var engine = new Engine();
        var menu = (AnaMenuScript)engine.Script;
        // Each of the three clicks plays a sound, which the count below relies on.
        var output = Run(engine, "oynaScript", count, "buttonarabaScript");
        Assert.Equal(scene, engine.Scene);
        Assert.Equal(3, output.Split("sound: ButontikSes").Length - 1);
        Assert.True(menu.boolaraba && menu.tik4.activeSelf);
        Assert.All(new[] { menu.arababut, menu.silahbut, menu.oyunbut }, button => Assert.False(button.interactable));
        // Picking 25 requests the "20araba" scene, which is not in the build, so Frame prints a
        // notice and the menu script stays.
        Assert.Equal(scene == "menu", output.Contains("scene \"20araba\" is not in the build; \"menu\" stays"));
        // Reference equality tells whether Load ran, since a load always builds a new script.
        Assert.Equal(scene == "menu", engine.Script == menu);
    }

    [Theory]
    [InlineData("buttonsilahScript", "boolsilah", "tik5")]
    [InlineData("buttonoyunScript", "booloyun", "tik6")]
    public void TheOtherCategoriesLockAndTickButLoadNothing(string handler, string flag, string tick)
    {
        var engine = new Engine();
        var menu = (AnaMenuScript)engine.Script;
        Run(engine, "oynaScript", "button15");
        // These categories play no sound, unlike the car category.
        Assert.DoesNotContain("sound", Run(engine, handler));
        Assert.True(Get(engine, flag));
        Assert.True(Get(engine, tick).activeSelf);
        Assert.All(new[] { menu.arababut, menu.silahbut, menu.oyunbut }, button => Assert.False(button.interactable));
        Assert.Equal("menu", engine.Scene);
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        var engine = new Engine();
        // cikis raises Application.quitting, which the Engine's constructor turned into setting
        // Quit.
        Assert.StartsWith("sound: ButontikSes", Run(engine, "cikis"));
        Assert.True(engine.Quit);
    }

    /// <summary>
    /// Every pair is matched with its second card first, so each card's handler scores once here
    /// or in the board clearing below.
    /// </summary>
    [Theory, MemberData(nameof(Rounds))]
    public void AFlipFadesTheCoverAndItsPartnerScores(string scene)
    {
        var engine = Round(scene);
        var puan = 0;
        foreach (var pair in Pairs(scene))
        {
            // The click runs one frame and the wait runs 30 more, so the cover is caught partway
            // through its fade.
            Assert.StartsWith("sound: tiklamaMusic", Run(engine, Card(pair[1]), "wait 0.5"));
            Assert.InRange(Get(engine, "k" + pair[1] + "o").GetComponent<Image>().color.a, 0.45f, 0.55f);
            Assert.Equal(1, Get(engine, "counter"));
            Run(engine, Card(pair[0]));
            puan += 100;
            Assert.Equal(puan, Get(engine, "puan"));
            foreach (var card in pair)
            {
                Assert.True(Get(engine, "k" + card + "t").activeSelf);
                Assert.False(Get(engine, "k" + card + "o").activeSelf);
                // A matched card's cover is hidden, so clicking either card again is refused
                // before its handler can score twice.
                Assert.Contains("refused: " + Card(card) + ": k" + card + "o is hidden", Run(engine, Card(card)));
            }
            Assert.Equal(puan, Get(engine, "puan"));
        }
    }

    [Theory, MemberData(nameof(Rounds))]
    public void AnUnmatchedPairOrTheSameCardTwiceScoresNothingAndIsCoveredAgain(string scene)
    {
        var engine = Round(scene);
        var last = Pairs(scene).Length * 2;
        // Card 1 belongs with card 4, so pairing it with the last card must not match.
        Run(engine, Card(1), Card(last));
        Assert.False(Get(engine, "k1b") || Get(engine, "k" + last + "b"));
        // A one-second wait of 60 frames gives the covers time to come back at full alpha.
        Run(engine, Card(3), Card(3), "wait 1");
        Assert.Equal(0, Get(engine, "puan"));
        foreach (var card in new[] { 1, 3, last })
        {
            Assert.True(Get(engine, "k" + card + "o").activeSelf);
            Assert.Equal(1f, Get(engine, "k" + card + "o").GetComponent<Image>().color.a);
        }
    }

    [Theory, MemberData(nameof(Rounds))]
    public void TheTimerShowsWholeSecondsAndTheScoreShowsTwice(string scene)
    {
        var engine = Round(scene);
        Run(engine, "wait 0.5");
        // Thirty frames of 1/60 s take the timer from 60 to 59.5.
        Assert.InRange(Get(engine, "zaman"), 59.49f, 59.51f);
        // The text drops the fraction: 59.5 shows as "59".
        Assert.Equal("59", Get(engine, "zamanText").text);
        // Cards 2 and 3 are a pair, so the score becomes 100.
        Run(engine, Card(2), Card(3));
        Assert.Equal("100", Get(engine, "puanText").text);
        Assert.Equal("100", Get(engine, "puanText2").text);
    }

    [Theory, MemberData(nameof(Rounds))]
    public void ClearingTheBoardEndsTheRoundAtTheFullScoreAndStopsTheTimer(string scene)
    {
        var engine = Round(scene);
        foreach (var pair in Pairs(scene))
        {
            Run(engine, Card(pair[0]), Card(pair[1]));
        }
        // The full score is 500 on the small board and 900 on the large one.
        var full = Pairs(scene).Length * 100;
        Assert.Equal(full, Get(engine, "puan"));
        Assert.True(Get(engine, "oyunBittiMenuImg").activeSelf);
        Assert.Equal("" + full, Get(engine, "puanText").text);
        Assert.Equal("" + full, Get(engine, "puanText2").text);
        float zaman = Get(engine, "zaman");
        Run(engine, "wait 1");
        // A second of frames after the board is cleared leaves the timer unchanged, so it has
        // stopped.
        Assert.Equal(zaman, Get(engine, "zaman"));
        Assert.Equal("" + (int)zaman, Get(engine, "zamanText").text);
    }

    [Theory]
    [InlineData("10araba", "tekrarOyna10Araba")]
    [InlineData("15araba", "tekrarOyna15Araba")]
    public void TimeUpCoversTheCardsAndPlayAgainRestartsTheRound(string scene, string handler)
    {
        var engine = Round(scene);
        // The game-over panel starts hidden, so play-again cannot be clicked until time runs out.
        Assert.Contains("refused: " + handler + ": oyunBittiMenuImg is hidden", Run(engine, handler));
        // Cards 1 and 4 match for 100 points, then 3660 frames pass the 60-second limit.
        Run(engine, Card(1), Card(4), "wait 61");
        Assert.True(Get(engine, "oyunBittiMenuImg").activeSelf);
        Assert.Equal("100", Get(engine, "puanText2").text);
        Assert.Equal("0", Get(engine, "zamanText").text);
        // Card 2 is still covered and shown, so the refusal comes from the panel lying over it.
        Assert.Contains("refused: " + Card(2) + ": oyunBittiMenuImg lies over k2o", Run(engine, Card(2)));
        var round = engine.Script;
        Assert.StartsWith("sound: tiklamaMusic", Run(engine, handler));
        Assert.Equal(scene, engine.Scene);
        // Asking for the same scene still reloads it, giving a new script with the timer, score
        // and covers back at their start values.
        Assert.NotSame(round, engine.Script);
        Assert.Equal(60f, Get(engine, "zaman"));
        Assert.Equal(0, Get(engine, "puan"));
        Assert.True(Get(engine, "k1o").activeSelf && Get(engine, "k1o").GetComponent<Image>().color.a == 1f);
    }

    [Theory, MemberData(nameof(Rounds))]
    public void BackToMenuFromTheGameOverPanel(string scene)
    {
        var engine = Round(scene);
        Run(engine, "wait 61");
        Assert.StartsWith("sound: tiklamaMusic", Run(engine, "menuyeDonButton"));
        Assert.Equal("menu", engine.Scene);
    }
}
