using Net;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 우편함의 우편 하나 : 무엇을 몇 개, 남은 시간, 받기 / 지우기 버튼.
/// </summary>
public class MailItemUI : MonoBehaviour
{
	[SerializeField] private Text	text_Name		= null;		//!< 아이템 이름 (카드는 카드 TID).
	[SerializeField] private Text	text_Count		= null;		//!< 개수.
	[SerializeField] private Text	text_RemainTime	= null;		//!< 남은 시간 (시간).

	/// <summary>
	/// 보여주는 우편.
	/// </summary>
	public MailData mail { get; private set; }

	public void Apply(MailData mail)
	{
		this.mail = mail;

		ItemData data = (0 != mail.itemTID) ? ItemTBL.GetData(mail.itemTID) : null;
		UIUtil.SetText(text_Name, (null != data) ? data.itemName : mail.cardTID.ToString());
		UIUtil.SetText(text_Count, mail.itemCount.ToString());
		UIUtil.SetText(text_RemainTime, (mail.remainSec / 3600).ToString());
	}

	/// <summary>
	/// (이벤트) 받기 버튼 클릭됨.
	/// </summary>
	public void OnClickRecv()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		if (null != mail)
			GProtocol.OnSend_R_MAILITEM_RECV(mail.mailUID);
	}

	/// <summary>
	/// (이벤트) 지우기 버튼 클릭됨.
	/// </summary>
	public void OnClickDelete()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		if (null != mail)
			GProtocol.OnSend_R_MAILITEM_DELETE(mail.mailUID);
	}
}
