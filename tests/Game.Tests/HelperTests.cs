/*
 * J41: the helpers the jobs rest on: server codes to RET_TYPE and their texts, JSON conversion with
 * JsonFx's typing, HashHelper's fallbacks and RandomManager's weighted pick.
 */
using System.Collections;
using System.Collections.Generic;
using Xunit;

public class HelperTests
{
    [Fact]
    public void ServerCodesMapToRetTypesAndTheirTexts()
    {
        Assert.Equal(RET_TYPE.ERROR_GAME_LIVE, ErrorType.CheckRetType(1001));
        Assert.Equal(RET_TYPE.ERROR_GAME_PLAY_GAEM_NOT_ENOUGHT_COIN, ErrorType.CheckRetType(1015));
        Assert.Equal(RET_TYPE.ERROR_TIME_OUT, ErrorType.CheckRetType(-10));
        Assert.Equal(RET_TYPE.ERROR_UNKNOW, ErrorType.CheckRetType(1006));
        Assert.Equal(RET_TYPE.ERROR_UNKNOW, ErrorType.CheckRetType(0));
        Assert.Equal("体力不足.", RET_TYPE.ERROR_GAME_LIVE.Message());
        Assert.Equal(0, (int)RET_TYPE.SUCESS);
    }

    [Fact]
    public void RepliesParseWithJsonFxTyping()
    {
        Hashtable reply = JsonConvertor<Hashtable>.Json2Object(
            "{\"ret\":0,\"big\":3000000000,\"f\":1.5,\"ids\":[1,2],\"user\":{\"coin\":\"5\"},\"mixed\":[1,\"a\"]}");
        Assert.IsType<int>(reply["ret"]);
        Assert.IsType<long>(reply["big"]);
        Assert.IsType<double>(reply["f"]);
        Assert.IsType<int[]>(reply["ids"]);
        Assert.IsType<object[]>(reply["mixed"]);
        Hashtable user = ObjectConvertor<object>.Object2Hashtable(reply["user"]);
        Assert.Equal("5", user["coin"]);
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
        Assert.Equal(string.Empty, JsonConvertor<Hashtable>.Object2Json(null));
    }

    [Fact]
    public void HashHelperFallsBackForMissingTableAndKey()
    {
        Hashtable table = new Hashtable();
        table["a"] = 7;
        Assert.Equal(7, HashHelper.GetHashtableObject(table, "a"));
        Assert.Equal("0", HashHelper.GetHashtableObject(table, "b"));
        Assert.Equal(string.Empty, HashHelper.GetHashtableObject(null, "a"));
    }

    [Fact]
    public void WeightedPickFollowsTheProbabilities()
    {
        RandomManager<string> manager = new RandomManager<string>();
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
}
