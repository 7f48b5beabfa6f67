using UnityEngine;
using UnityEngine.UI;
namespace Game6{
	/// <summary>
	/// 提示框: title, content and the OK / cancel buttons ("ok", "cancel"), which answer the callback
	/// </summary>
	public class UIGame6TishiPage : MonoBehaviour {
		private Text mTitleText;
		private Text mContentText;
		private Button mOkButton;
		private Button mCancelButton;
		private MessageBoxCallback mCallback;

		private void Awake(){
			mTitleText = NewChild ("title").AddComponent<Text> ();
			mContentText = NewChild ("content").AddComponent<Text> ();
			mOkButton = NewChild ("ok").AddComponent<Button> ();
			mCancelButton = NewChild ("cancel").AddComponent<Button> ();
			// mCallback is read at click time, so the callback from the latest OpenMessageBox
			// answers.
			mOkButton.onClick.AddListener (() => mCallback (enMessageBoxResult.enMessageBoxType_OK));
			mCancelButton.onClick.AddListener (() => mCallback (enMessageBoxResult.enMessageBoxType_CANCEL));
		}

		private GameObject NewChild(string name){
			GameObject go = new GameObject (name);
			// false keeps the child's local values, so it sits at the page's origin.
			go.transform.SetParent (transform, false);
			return go;
		}

		public void OpenMessageBox(enMessageBoxType type, string title, string content, MessageBoxCallback callback){
			mTitleText.text = title;
			mContentText.text = content;
			mCallback = callback;
			// Cancel shows only for the OK/cancel type; every other type leaves OK alone.
			mCancelButton.gameObject.SetActive (type == enMessageBoxType.enMessageBoxType_OK_CACNEL);
		}
	}
}
