/*
 * Defines RankChangeArgs: the current rank plus two FriendData records, FriendData and MyData.
 */
using UnityEngine;

public class RankChangeArgs : NotifyArgs
{
    public int CurrentRank;

    public FriendData FriendData;
    public FriendData MyData;
}
