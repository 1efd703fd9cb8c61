/*
 * Friend record for lists and rankings. It holds the friend's pet, avatar, score and experience,
 * social ID and picture, and flags that track life sent in each direction.
 */
using UnityEngine;

public class FriendData:PkgDataBase
{
    public int CurrentPet;
    public int CurrentPetLevel;
    public int TotleExp;
    public string SortName;
public string SNSID;
    public string FriendID;
    public string Name;
    public int AvatarID;
    public int Score;
    public bool IsNPCFriend;
    public bool HasSendLifeToMe;
    public bool IHaveSendLifeToHim;
    public string PictureURL;
    public bool IsBeated;
    public int BestLevel;
    public int SendCountTime;
}
