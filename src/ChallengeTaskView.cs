/*
 * Shows the current stage of a staged daily challenge held in
 * ObjectManager.MyPkgModel.ChallengeTaskData and lets the player claim its prize. setData draws
 * from that data, or requests it when it isn't loaded; both the task reply and the prize reply
 * lead back to setData through the ActionGetChallengeTask event.
 */
using System;
using UnityEngine;


public class ChallengeTaskView : View
{
	public UILabel stageLabel;
	public UILabel PromptLabel;
	public UILabel awardCount;
	public UILabel ProgressLable;
	public Transform Progress;
	public UIButton ComButton;
	
	/// <summary>
	/// Set on the first OnEnable so the two handlers are added only once, not on every re-enable.
	/// </summary>
	private bool hasReg = false;
	
	void OnEnable()
	{
		if(hasReg == false)
		{
			RegEvent();
			hasReg = true;
		}
		setData();
	}
	
	void RegEvent()
	{
		AddEventHandler(NotifyEventTypes.ActionGetChallengeTask.ToString(),GetChallengeTask);
		AddEventHandler(NotifyEventTypes.ActionGetChallengeTaskPrize.ToString(),GetChallengeTaskPrize);
	}
	
	public void setData()
	{
		if(ObjectManager.MyPkgModel.ChallengeTaskData.needValue != null)
		{
			int value = ObjectManager.MyPkgModel.ChallengeTaskData.value;
			// A stage index at or past the end of needValue means every stage is done, so the view
			// closes instead of indexing past the array.
			if(ObjectManager.MyPkgModel.ChallengeTaskData.stage >= ObjectManager.MyPkgModel.ChallengeTaskData.needValue.Length)
			{
				SceneManager.ShowToast (string.Empty, "每日挑战任务已全部完成");
				SceneManager.UINotice(UINoticeStatus.CloseChallengeTask, string.Empty, string.Empty);
				return;
			}
			int needValue = int.Parse( ObjectManager.MyPkgModel.ChallengeTaskData.needValue[ObjectManager.MyPkgModel.ChallengeTaskData.stage]);
			stageLabel.text = (ObjectManager.MyPkgModel.ChallengeTaskData.stage+1)+"/"+ObjectManager.MyPkgModel.ChallengeTaskData.totalStage;
			PromptLabel.text = ObjectManager.MyPkgModel.ChallengeTaskData.msg;
			awardCount.text = "x"+ObjectManager.MyPkgModel.ChallengeTaskData.kprize;
			ProgressLable.text = value+"/"+needValue;
			// Bar width is the progress ratio capped at 1, times 340: value 3 of 6 gives 170,
			// while value 8 of 6 stays at 340.
			Progress.localScale = new Vector3(Mathf.Min((float)value/(float)needValue,1f) * 340, 44, 0);
			if(value>= needValue)
			{
				ComButton.transform.GetComponentInChildren<UILabel>().text = "完成任务";
				ComButton.transform.GetComponentInChildren<UISprite>().spriteName = "btn_lansegoumai";
				ComButton.isEnabled = true;
			}
			else
			{
				ComButton.transform.GetComponentInChildren<UILabel>().text = "未完成";
				ComButton.transform.GetComponentInChildren<UISprite>().spriteName = "btn_Taskhuiseanniu";
				ComButton.isEnabled = false;
			}
		}
		else
		{
			SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
			new ChallengeTaskRequestCommand().Excute();
		}
	}
	
	void CloseTaskView()
	{

		SceneManager.UINotice(UINoticeStatus.CloseChallengeTask, string.Empty, string.Empty);
	}
	
	void CompleteTask ()
	{
		SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
		new ChallengeTaskPrizeRequestCommand().Excute();
	}
	
	void GetChallengeTaskPrize(NotifyArgs e)
	{
		// Re-raising the task event makes GetChallengeTask redraw from the current data once the
		// prize reply arrives.
		RaiseEvent(NotifyEventTypes.ActionGetChallengeTask.ToString(),null);
	}
	
	void GetChallengeTask(NotifyArgs e)
	{
		if(this.gameObject.activeSelf)
			setData();
	}
}
