/*
 * Starts the gacha view's InitView as a coroutine when asked and closes by calling the base
 * closeDialog with false; the view is found on the same object in Awake.
 */
namespace BrireFen.Dialog
{
	//ダイアログ
	public class GachaDialogController : BaseDialog
	{
		private GachaDialogView gachaDialogViewInstance;		//ビューインスタンス

		public GachaDialogController()
		{
		}


		private void Awake ()
		{
			base.Awake ();

			//デリゲートしているビューを検索
			gachaDialogViewInstance = gameObject.GetComponent<GachaDialogView> ();
		}


		public void InitGachaDialog ()
		{
			StartCoroutine (gachaDialogViewInstance.InitView ());
		}


		//ダイアログのクローズ
		public void CloseDialog ()
		{
			closeDialog(false);
		}
	}
}
