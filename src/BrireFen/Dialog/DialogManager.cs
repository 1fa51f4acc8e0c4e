/*
 * Keeps one manager object that dialogs are parented under, plus two parallel lists holding the
 * dialogs' GameObjects and their BaseDialog components. BaseDialog adds to the lists in Awake,
 * removes from them on close, and afterwards asks the manager to destroy the object.
 */
namespace BrireFen.Dialog {
    using UnityEngine;
    using System.Collections.Generic;

    public class DialogManager :SingletonMonoBehaviour<DialogManager> {
        //-------constant-------
        const string ConstDialogName = "DialogManager";

        //-------private-------
        GameObject dialogManagerObj;

        //-------public-------
        //	新規で生成したDialogのオブジェクトを格納するリストです。
        public List<GameObject> managedDialogList = new List<GameObject>();

        //	新規で生成したDialogのインスタンスリストです。
        public List<BaseDialog> managedDialogInstanceList = new List<BaseDialog>();


        void Awake() {
            // Registers this object as the singleton. BaseDialog instantiates the manager prefab
            // and reads Instance straight afterwards.
            base.SetInstance(this);
            dialogManagerObj = this.gameObject;
            dialogManagerObj.name = ConstDialogName;
        }


        /// <summary>
        /// ダイアログのオブジェクトをDialogManager管轄下に置き、管理リストに追加する
        /// </summary>
        public void SetIntoDialogManager(GameObject createDialogObj){
            // Reparenting keeps each dialog in the manager's hierarchy. Position and scale are
            // reset so the dialog sits at the manager's origin at full size before BaseDialog
            // shrinks it for the opening tween.
            createDialogObj.transform.parent = dialogManagerObj.transform;
            createDialogObj.transform.localPosition = Vector3.zero;
            createDialogObj.transform.localScale = Vector3.one;

            managedDialogList.Add(createDialogObj);
            // If the object has no BaseDialog component, null is added here, which keeps both
            // lists the same length.
            managedDialogInstanceList.Add(createDialogObj.GetComponent<BaseDialog>());
        }

        /// <summary>
        ///	ダイアログのオブジェクトをリストから削除する
        /// </summary>
        public void RemoveDialogList(GameObject destroyDialogObj){
            if(destroyDialogObj == null){
                Debug.LogError("destroyDialogObjがnullです.");
            }

            var destroyInstance = destroyDialogObj.GetComponent<BaseDialog>();
            if(destroyInstance == null){
                Debug.LogError("destroyInstanceがnullです.");
            }

            // List.Remove drops only the first match and does nothing when the item is absent, so
            // a repeated removal has no effect.
            managedDialogInstanceList.Remove(destroyInstance);
            managedDialogList.Remove(destroyDialogObj);
        }

        /// <summary>
        /// ダイアログのゲームオブジェクトを破棄します.
        /// </summary>
        public void DestroyDialog(GameObject destroyDialogObj){
            if(destroyDialogObj == null){
                Debug.LogError("destroyDialogObjがnullです.");
            }

            // Unity carries out Destroy at the end of the current frame, not immediately.
            Destroy(destroyDialogObj);
        }
    }
}
