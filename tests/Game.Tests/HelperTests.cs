/*
 * J41: the helpers the jobs rest on: server codes to RET_TYPE and their texts, JSON conversion with
 * JsonFx's typing, HashHelper's fallbacks, RandomManager's weighted pick, CommonTools (children, line
 * breaks, GB2312 to Big5, numbers, stars, share texts), JsonToByteArray and ServiceTool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HelperTests : GameTest
{
    [Fact]
    public void ServerCodesMapToRetTypesAndTheirTexts()
    {
        // 0 is not a known code and maps to ERROR_UNKNOW; -10 maps to the time-out type.
        Assert.Equal(RET_TYPE.ERROR_GAME_LIVE, ErrorType.CheckRetType(1001));
        Assert.Equal(RET_TYPE.ERROR_GAME_PLAY_GAEM_NOT_ENOUGHT_COIN, ErrorType.CheckRetType(1015));
        Assert.Equal(RET_TYPE.ERROR_TIME_OUT, ErrorType.CheckRetType(-10));
        Assert.Equal(RET_TYPE.ERROR_GAME_EXCHANGE_AVARTAR_EXIST, ErrorType.CheckRetType(1006));
        Assert.Equal(RET_TYPE.ERROR_UNKNOW, ErrorType.CheckRetType(0));
        Assert.Equal("体力不足.", RET_TYPE.ERROR_GAME_LIVE.Message());
        // SUCESS is 0 and SUSPEND has a different value.
        Assert.Equal(0, (int)RET_TYPE.SUCESS);
        Assert.NotEqual(RET_TYPE.SUSPEND, RET_TYPE.SUCESS);
    }

    [Fact]
    public void RepliesParseWithJsonFxTyping()
    {
        // JsonFx gives int for small whole numbers, long for 3000000000 (beyond Int32.MaxValue),
        // double for 1.5, int[] for an all-int array and object[] for a mixed one.
        Hashtable reply = JsonConvertor<Hashtable>.Json2Object(
            "{\"ret\":0,\"big\":3000000000,\"f\":1.5,\"ids\":[1,2],\"user\":{\"coin\":\"5\"},\"mixed\":[1,\"a\"]}");
        Assert.IsType<int>(reply["ret"]);
        Assert.IsType<long>(reply["big"]);
        Assert.IsType<double>(reply["f"]);
        Assert.IsType<int[]>(reply["ids"]);
        Assert.IsType<object[]>(reply["mixed"]);
        Hashtable user = ObjectConvertor<object>.Object2Hashtable(reply["user"]);
        // A quoted number stays a string after conversion.
        Assert.Equal("5", user["coin"]);
        // A non-object value converts to null, and text that is not JSON parses to null.
        Assert.Null(ObjectConvertor<object>.Object2Hashtable("0"));
        Assert.Null(JsonConvertor<Hashtable>.Json2Object("<html>"));
        Assert.Equal(new[] { "1", "2" }, ObjectConvertor<object>.Object2ListString(reply["ids"]));
        Assert.Equal(new[] { 3, 4 }, ObjectConvertor<object>.Object2ListInt(new[] { "3", "4" }));
    }

    [Fact]
    public void RequestParamsAreWrittenWithStringKeysAndEscapedText()
    {
        Hashtable request = new Hashtable();
        request.Add(0, "金<");
        Assert.Equal("{\"0\":\"\\u91d1\\u003c\"}", JsonConvertor<Hashtable>.Object2Json(request).ToLowerInvariant());
        // Null serializes to an empty string.
        Assert.Equal(string.Empty, JsonConvertor<Hashtable>.Object2Json(null));
    }

    [Fact]
    public void HashHelperFallsBackForMissingTableAndKey()
    {
        Hashtable table = new Hashtable();
        table["a"] = 7;
        Assert.Equal(7, HashHelper.GetHashtableObject(table, "a"));
        // A missing key yields the string "0", and a null table yields an empty string.
        Assert.Equal("0", HashHelper.GetHashtableObject(table, "b"));
        Assert.Equal(string.Empty, HashHelper.GetHashtableObject(null, "a"));
    }

    [Fact]
    public void WeightedPickFollowsTheProbabilities()
    {
        RandomManager<string> manager = new RandomManager<string>();
        // With weights 0 and 1, all 20 draws must return the element weighted 1.
        manager.FillInRandomElement(new List<RandomElement<string>>
        {
            new RandomElement<string>("never", 0f),
            new RandomElement<string>("always", 1f),
        });
        for (int i = 0; i < 20; i++)
        {
            Assert.Equal("always", manager.SysRandomGetTaget(100));
        }
    }

    [Fact]
    public void ChildrenAreClearedByNameAndFoundAtAnyDepth()
    {
        // GameHost.Start is needed before GameObjects can be created.
        GameHost.Start();
        Transform root = new GameObject("root").transform;
        foreach (string name in new[] { "a", "b", "a" })
        {
            new GameObject(name).transform.parent = root;
        }
        // "deep" sits under the second child "b", one level below the root.
        new GameObject("deep").transform.parent = root.GetChild(1);
        Assert.True(root.RecursiveObjectExist("deep"));
        // The search covers descendants only, not the root itself.
        Assert.False(root.RecursiveObjectExist("root"));
        root.ClearChild("a");
        // One step is run before checking, because Unity destroys objects at the end of the frame;
        // both children named "a" are then gone.
        Engine.Step(0.1f);
        Assert.Equal("b", root.GetChild(0).name);
        Assert.Equal(1, root.childCount);
        CommonTools.ChangeGameObjectAndItsChildLayer(root.gameObject, "UI");
        // The layer reaches grandchildren as well.
        Assert.Equal(LayerMask.NameToLayer("UI"), root.Find("b/deep").gameObject.layer);
        root.ClearChild();
        Engine.Step(0.1f);
        Assert.Equal(0, root.childCount);
    }

    [Fact]
    public void TextsBreakIntoAtMostThreeLinesAndConvertBetweenEncodings()
    {
        // 13 characters at 4 per line give abcd and efgh, then the third line takes the remaining
        // five, so there are never more than three lines; exactly 4 characters get no break.
        Assert.Equal("abcd\nefgh\nijklm", CommonTools.SwitchLine("abcdefghijklm", 4));
        Assert.Equal("abcd\nef", CommonTools.SwitchLine("abcdef", 4));
        Assert.Equal("abcd", CommonTools.SwitchLine("abcd", 4));
        Assert.Equal("中文ab", CommonTools.EncodeWords("中文ab"));
    }

    [Fact]
    public void NumbersParseWholeOrNotAtAll()
    {
        Assert.Equal(new[] { 12, -3 }, CommonTools.StringArrayToInArray(new[] { "12", "-3" }));
        // One bad entry throws FormatException for the whole array rather than skipping it.
        Assert.Throws<System.FormatException>(() => CommonTools.StringArrayToInArray(new[] { "1", "x" }));
    }

    [Fact]
    public void WeightedIndexSkipsZeroWeightsAndFallsBackToTheFirst()
    {
        for (int i = 0; i < 20; i++)
        {
            // Index 1 is the only non-zero weight, so every draw returns it; when all weights are
            // zero the result falls back to index 0.
            Assert.Equal(1, new List<int> { 0, 5, 0 }.GetRandomIndexByValue());
        }
        Assert.Equal(0, new List<int> { 0, 0 }.GetRandomIndexByValue());
    }

    [Fact]
    public void StarsShowTheirCountAndBackgroundsTheRest()
    {
        GameHost.Start();
        GameObject[] stars = { new GameObject(), new GameObject(), new GameObject() };
        GameObject[] backgrounds = { new GameObject(), new GameObject(), new GameObject() };
        // Two of the three stars are shown, and only the third background.
        CommonTools.StarNum(2, stars, backgrounds);
        Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(stars, s => s.activeSelf));
        Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(backgrounds, s => s.activeSelf));
    }

    [Fact]
    public void ShareTextsCarryTheScoreOrTheLevel()
    {
        StartGame();
        CommonTools.StaticScore = 12345;
        // The Countting text uses StaticScore; the LevelUp text uses the level of the started
        // player, here 2.
        Assert.Equal("我在跳跃中获得了12345分，快来挑战我吧！", CommonTools.GetShareContext(ShareType.Countting));
        Assert.Equal("我升到了2级，快来和我一起跳跃吧！", CommonTools.GetShareContext(ShareType.LevelUp));
        Assert.Equal("我成为了好友中的第一名！", CommonTools.GetShareContext(ShareType.BeFirst));
    }

    [Fact]
    public void PackagesAreAsciiAndTheirLengthCountsQuestionMarksTwice()
    {
        // Non-ASCII characters become '?' in the package bytes.
        Assert.Equal("a?", JsonToByteArray.ByteArrayToString(JsonToByteArray.StringToByteArray("a金")));
        // The length is 12 plus the data length with each '?' counted twice: "ab" gives 12 + 2 =
        // 14, and "a?" gives 12 + 1 + 2 = 15.
        Assert.Equal(14, JsonToByteArray.GetPackageDataLength(new JsonPackage { Data = "ab" }));
        Assert.Equal(15, JsonToByteArray.GetPackageDataLength(new JsonPackage { Data = "a?" }));
    }

    [Fact]
    public void ServiceToolLooksUpWithFallbacksAndEncodesEveryByte()
    {
        Hashtable table = new Hashtable();
        table["a"] = 7;
        Assert.Equal(7, ServiceTool.GetHashtavleObject(table, "a"));
        // The fallbacks match HashHelper's: "0" for a missing key and an empty string for a null
        // table.
        Assert.Equal("0", ServiceTool.GetHashtavleObject(table, "b"));
        Assert.Equal(string.Empty, ServiceTool.GetHashtavleObject(null, "a"));
        // Every byte is percent-encoded in lowercase hex, including ASCII letters and newline,
        // with 金 written as its three UTF-8 bytes.
        Assert.Equal("%41%0a%e9%87%91", ServiceTool.UrlEncode("A\n金"));
    }
}
