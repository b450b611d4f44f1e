/*
 * A gimmick controller that marks its own gimmick finished on the first tap and sets two optional
 * objects' visibility from that finish flag. A tap looks up the shared Gimmick record by this
 * controller's id and sets it finished. Later taps return early. Visibility is set on Awake and
 * again whenever onOtherGimmickUpdate runs, and the two objects are always set to opposite states.
 */
using UnityEngine;

public class GImmick_TapFinish : GimmickController_Base
{

	// 川河タグ出現用
	public GameObject unFinishObject;

	// 川河タグ消滅用
	public GameObject finishObject;

	#region TapBehaviour
	public override void Tapped(TapBehaviour iTapBehaviour) 
	{
		base.Tapped (iTapBehaviour);

		// 既に完了しているので無視
		if(isFinish())
			return;

		// 完了する
		Gimmick iGimmick = Gimmicks.GetInstance().GetGimmick (getID());
		// setFinish also calls GimmickManager.updateActiveGimmickControllers with this gimmick, so
		// registered controllers can refresh.
		iGimmick.setFinish(true);
	}
	#endregion

	#region GimmickController
	/// <summary>
	/// UpdateStatus
	/// ギミックの状態を確認し、表示を更新する
	/// </summary>
	private void updateStatus()
	{
		// 完了済みかチェック
		bool finished = isFinish ();

		// 存在しているなら
		if(unFinishObject)
			unFinishObject.SetActive(finished);
		
		// 存在しているなら
		if(finishObject)
			finishObject.SetActive(!finished);
	}
	#endregion

	#region IGimmickChangeEvent
	public override void onOtherGimmickUpdate(Gimmick iFinishedGimmick)
	{
		base.onOtherGimmickUpdate(iFinishedGimmick);

		// 完了済みかチェック
		bool finished = isFinish ();

		// 存在しているなら
		if(unFinishObject)
			unFinishObject.SetActive(finished);
		
		// 存在しているなら
		if(finishObject)
			finishObject.SetActive(!finished);
	}
	#endregion

	protected override void Awake()
	{
		base.Awake();
		// base.Awake registers this controller with GimmickManager before the first visibility
		// update.
		updateStatus();
	}
}
