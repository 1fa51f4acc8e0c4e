/*
 * Gives dialogs a shared lifecycle. On Awake a dialog is parented under the DialogManager
 * singleton, which is created from a Resources prefab if it is missing, and is then scaled in with
 * iTween. On Start it raises the main scene cover or enables its own collider. On close it is
 * dropped from the manager's lists and the cover is lowered, then it is scaled out before being
 * deactivated and destroyed. iTween calls back by method name, so the method-name constants must
 * match the private method names.
 */
namespace BrireFen.Dialog {
    using UnityEngine;

    public class BaseDialog : ArcMonoBehaviour {
        //-----constant パス系 -----
        const string DialogManagerPath = "BrireFen/Common/Dialogs/Base/DialogManager";

        //-----constant メソッド系 -----
        const string Method_openDialogComplete = "openDialogComplete";
        /// <summary>
        /// iTween calls these by name on the oncompletetarget object, so renaming
        /// openDialogComplete or closeDialogComplete without updating these strings stops the
        /// callbacks.
        /// </summary>
        const string Method_closeDialogComplete = "closeDialogComplete";

        //-----public-----
        public bool isOpenCompleted;
        /// <summary>
        /// Passed to MainSceneController.TurnOnCover in displayDialog.
        /// </summary>
        public bool useMask = true;


        public void Awake() {
            setIntoDialogManager();
            openDialogEffect(this.gameObject);
        }

        public void Start() {
            displayDialog();
        }

        void setIntoDialogManager() {
            if (SingletonMonoBehaviour<DialogManager>.Instance == null) {
                // The spawned manager's own Awake assigns the singleton, and the next line relies
                // on that.
                Instantiate(Resources.Load(DialogManagerPath));
            }
            SingletonMonoBehaviour<DialogManager>.Instance.SetIntoDialogManager(this.gameObject);
        }

        void openDialogComplete() {
            this.isOpenCompleted = true;
        }

        protected void closeDialog() {
            closeDialog(true);
        }

        public virtual void CloseDialog() {
            closeDialog();
        }

        /// <summary>
        /// With enableEffect false the dialog is deactivated and destroyed at once instead of after
        /// the 0.25 second shrink.
        /// </summary>
        protected void closeDialog(bool enableEffect) {
            SingletonMonoBehaviour<DialogManager>.Instance.RemoveDialogList(this.gameObject);
            hideDialog();
            if (enableEffect) {
                closeDialogEffect(this.gameObject);
            }
            else {
                closeDialogComplete();
            }
        }

        void closeDialogComplete() {
            this.gameObject.SetActive(false);	// 閉じた時に従属しているボタンが反応してしまうので、非表示にして反応しないようにしている
            SingletonMonoBehaviour<DialogManager>.Instance.DestroyDialog(this.gameObject);
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }


        void openDialogEffect(GameObject dialogObj) {
            // This runs after setIntoDialogManager has reset the scale to one, so the order in
            // Awake matters: the dialog starts almost invisible on x and y and grows back to full
            // size.
            dialogObj.transform.localScale = new Vector3(0.01f, 0.01f, 1f);

            iTween.ScaleTo(dialogObj, iTween.Hash(
                "x", 1f,
                "y", 1f,
                "z", 1f,
                "islocal", true,
                "time", 0.35f,
                "oncomplete", Method_openDialogComplete,
                "oncompletetarget", this.gameObject,
                "easetype", iTween.EaseType.easeInOutBack));
        }

        void closeDialogEffect(GameObject dialogObj) {
            iTween.ScaleTo(dialogObj, iTween.Hash(
                "x", 0f,
                "y", 0f,
                "z", 0f,
                "time", 0.25f,
                "oncomplete", Method_closeDialogComplete,
                "oncompletetarget", this.gameObject));
        }

        protected void SetButtonEvent(GameObject buttonObj, EventDelegate.Callback callback) {
            Common.setButtonClickEvent(buttonObj, callback);
        }

        protected void DisableButton(GameObject buttonObj) {
            var buttonColider = buttonObj.GetComponent<BoxCollider>();
            buttonColider.enabled = false;
        }

        void displayDialog() {
            var dialogBox = this.gameObject.GetComponent<BoxCollider>();
            // When a MainSceneController exists, its cover is raised over the full display.
            // Otherwise the dialog's own BoxCollider, if it has one, is enabled.
            if (SingletonMonoBehaviour<MainSceneController>.Instance != null) {
                SingletonMonoBehaviour<MainSceneController>.Instance.TurnOnCover(MainSceneController.ContentRangeType.fullDisplay, useMask);
            }
            else if (dialogBox != null) {
                dialogBox.enabled = true;
            }
        }

        void hideDialog() {
            if (SingletonMonoBehaviour<MainSceneController>.Instance != null) {
                SingletonMonoBehaviour<MainSceneController>.Instance.TurnOffCover();
            }
        }
    }
}
