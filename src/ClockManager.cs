/*
 * Runs three timers from Update. The first sends a keep-alive request every 600 seconds of scaled
 * game time. The second is an energy countdown that adds one Energy per 600 real seconds while
 * Energy is below 5, started by the ActionClockStart event or the Energy binding. The third, once
 * network data has loaded, is a one-second tick that lowers ResetDaysLeft and friends' gift
 * cooldowns.
 */
using UnityEngine;

public class ClockManager : View
{
    public bool IsClocking = false;
    public float FirstRealTime;
    public int CurrentRealTime;

    public int ClockTime;

    UIEnergyCountClickArgs m_UIEnergyCountClickArgs;

    public int CurrentFriendRealTime;
    public float FirstFriendRealTime;
    float m_deltaTime;

    float m_keepLiveTime = 600f;

	// Use this for initialization
	void Start ()
    {
        FirstFriendRealTime = Time.realtimeSinceStartup;
        IsClocking = false;
        m_UIEnergyCountClickArgs = new UIEnergyCountClickArgs();
        RegistEventHandler();
	}

	// Update is called once per frame
	void Update ()
    {
        if (m_keepLiveTime > 0)
        {
            m_keepLiveTime -= Time.deltaTime;
        }
        else
        {
            m_keepLiveTime = 600f;
            ServiceManager.Instance.Request(ServiceManager.Instance._UserService.KeepLive, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
        }

        if (IsClocking)
        {
            Clocking();
        }

        if (Service.HasLoadNetData)
        {
            //好友赠送
            m_deltaTime += Time.realtimeSinceStartup - FirstFriendRealTime;
            FirstFriendRealTime = Time.realtimeSinceStartup;
            if (m_deltaTime >= 1)//用时间判断
            {
                ObjectManager.MyPkgModel.ResetDaysLeft--;

                CommonTools.ApplyAllItem<FriendData>(
                    ObjectManager.MyFrdModel.FrdList, (item) =>
                    {
                        if (item.IHaveSendLifeToHim)
                        {
                            if (item.SendCountTime > 0)
                            {
                                // Whole seconds are subtracted and the accumulator is then reset,
                                // so 1.7 accumulated seconds lowers each cooldown by 1.
                                item.SendCountTime -= (int)m_deltaTime;
                                if (item.SendCountTime < 0)
                                {
                                    item.SendCountTime = 0;
                                }
                            }
                            else
                            {
                                // The flag clears on the tick after the cooldown has reached zero.
                                item.IHaveSendLifeToHim = false;
                            }
                        }
                    }
                    );
                m_deltaTime = 0;
            }
        }
        
	}

    void Clocking()
    {
        // Counts whole real seconds since FirstRealTime and applies only the new ones; at 3.4 s
        // with CurrentRealTime at 2, one second comes off ClockTime.
        int elapsedSeconds = Mathf.FloorToInt(Time.realtimeSinceStartup - FirstRealTime);

        int deltaSec = elapsedSeconds - CurrentRealTime;
        if (deltaSec > 0)
        {
            CurrentRealTime += deltaSec;
            ClockTime -= deltaSec;
        }
        m_UIEnergyCountClickArgs.Time = ClockTime;
        if (ClockTime <= 0)
        {
            // IsClocking is cleared before Energy rises, so when EnergyChangeHandle runs for this
            // change it finds no running clock and starts a new 600-second round while Energy
            // stays below 5.
            IsClocking = false;
            ObjectManager.MyPkgModel.Energy++;
        }

        // This is raised every frame while clocking, even when no new second has passed.
        RaiseEvent(NotifyEventTypes.UIEnergyTimeClick.ToString(), m_UIEnergyCountClickArgs);
    }

    void ActionClockStartHandle(NotifyArgs e)
    {
        ActionClockArgs actionClockArgs = e as ActionClockArgs;

        // Catches up on time passed since energy was last below full, up to 5: 1450 seconds adds
        // 1450 / 600 = 2 Energy and leaves 600 - 250 = 350 on the clock, while exactly 600 adds
        // nothing and sets 600.
        if (actionClockArgs.TimeCurrent - actionClockArgs.TimeLastNotFull > Configs.EnergyRecoverTime && ObjectManager.MyPkgModel.Energy < Configs.EnergyMax)
        {
            ObjectManager.MyPkgModel.Energy = Mathf.Min(Configs.EnergyMax, ObjectManager.MyPkgModel.Energy + (actionClockArgs.TimeCurrent - actionClockArgs.TimeLastNotFull) / Configs.EnergyRecoverTime);
        }

        if (ObjectManager.MyPkgModel.Energy < Configs.EnergyMax)
        {
            ClockTime = Configs.EnergyRecoverTime - (actionClockArgs.TimeCurrent - actionClockArgs.TimeLastNotFull) % Configs.EnergyRecoverTime;
            FirstRealTime = Time.realtimeSinceStartup;
            CurrentRealTime = 0;
            IsClocking = true;
        }
    }

    void EnergyChangeHandle(NotifyArgs e)
    {
        // At 5 or more the countdown stops and a full 600 is shown; below 5 a running countdown is
        // kept, so spending energy does not restart it.
        if (ObjectManager.MyPkgModel.Energy >= Configs.EnergyMax)
        {
            IsClocking = false;
            ClockTime = Configs.EnergyRecoverTime;
            m_UIEnergyCountClickArgs.Time = ClockTime;
            RaiseEvent(NotifyEventTypes.UIEnergyTimeClick.ToString(), m_UIEnergyCountClickArgs);
        }
        else
        {
            if (!IsClocking)
            {
                ClockTime = Configs.EnergyRecoverTime;
                FirstRealTime = Time.realtimeSinceStartup;
                CurrentRealTime = 0;
                IsClocking = true;
            }
        }
    }

    void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.ActionClockStart.ToString(), ActionClockStartHandle);
        // Calls EnergyChangeHandle when the package model's Energy property changes, as named by
        // the string.
        BindModel <PackageModel>(ObjectManager.MyPkgModel, "Energy", EnergyChangeHandle);
    }
}
