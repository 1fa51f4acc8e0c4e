/*
 * Wraps an AdvanceDialogView in the shared BaseDialog lifecycle. Title, button label and content
 * setup are forwarded to the view, and the center button becomes a close-then-callback action.
 */
namespace BrireFen.Dialog {
    using UnityEngine;

    public class AdvanceDialogController : BaseDialog {
        //-------private-------
        AdvanceDialogView advanceDialogViewInstance;


        void Awake(){
            // The base registration and opening animation run first, and only then is the view
            // component looked up.
            base.Awake();
            advanceDialogViewInstance = this.gameObject.GetComponent<AdvanceDialogView>();
        }

        public void InitAdvanceDialog(GameObject replaceContentObj) {
            // The view's setup runs as a coroutine owned by this component, so it continues over
            // later frames after this call returns.
            StartCoroutine( advanceDialogViewInstance.InitView( replaceContentObj ) );
        }

        public void SetTitleLabel(string titleLabel) {
            advanceDialogViewInstance.SetTitleLabel( titleLabel );
        }

        public void SetCenterButtonLabel(string centerButtonLabel) {
            advanceDialogViewInstance.SetCenterButtonLabel( centerButtonLabel );
        }

        public void SetCenterButtonEvent(EventDelegate.Callback centerButtonEvent) {
            SetButtonEvent(advanceDialogViewInstance.centerButtonObj, () => {
                OnClickCloseButton();
                centerButtonEvent();
            });
        }

        public void OnClickCloseButton() {
            // Switching off the center button's collider first stops a second tap from running the
            // close path again while the shrink animation plays.
            DisableButton(advanceDialogViewInstance.centerButtonObj);
            closeDialog();
            Resources.UnloadUnusedAssets();
        }

    }
}
