namespace Game19
{
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    public class UGUIGame19LocText : MonoBehaviour
    {
        /// <summary>
        /// When greater than zero, this id is cast to s and passed to the lookup instead of
        /// locType. Zero or a negative value falls back to locType.
        /// </summary>
        public int locID;
        public s locType;

        private void Start()
        {
        }

        private void Refresh()
        {
            this.RefreshText();
        }

        public void ApplyLocID(int locId)
        {
            this.locID = locId;
            this.RefreshText();
        }

        public void SetLocID(int locId)
        {
            this.locID = locId;
            this.RefreshText();
        }

        /// <summary>
        /// Stores the cast value in locID, not locType, so it overrides locType on the next lookup.
        /// If the cast gives zero or less, locType is used instead.
        /// </summary>
        public void SetLocType(s type)
        {
            this.locID = (int) type;
            this.RefreshText();
        }

        public void ApplyLocType(s type)
        {
            this.locID = (int) type;
            this.RefreshText();
        }

        /// <summary>
        /// The lookup runs on every enable, so the label matches the current id whenever the object
        /// becomes active again.
        /// </summary>
        private void OnEnable()
        {
            this.RefreshText();
        }

        public void RefreshText()
        {
            // If the lookup yields null or an empty string, the Text is cleared rather than
            // keeping its old value.
            string text = string.Empty;
            if (this.locID > 0)
            {
                text = LMMonoSingleton<LocManager>.GetInstance().bui((s) this.locID);
            }
            else
            {
                text = LMMonoSingleton<LocManager>.GetInstance().bui(this.locType);
            }
            if ((text != null) && (text.Length > 0))
            {
                // Turns markers in the looked-up string into real characters, e.g. "A<br>B{CM}C"
                // becomes "A", a newline, then "B,C".
                text = text.Replace("<br>", "\n");
                text = text.Replace("{CM}", ",");
                if (base.GetComponent<Text>() != null)
                {
                    base.GetComponent<Text>().text = text;
                }
                else
                {
                    // Reached only when a string was found but this object has no Text component.
                    // The object name in the log shows which one.
                    Debug.Log("-------------loc error---------" + base.gameObject.name);
                }
            }
            else if (base.GetComponent<Text>() != null)
            {
                base.GetComponent<Text>().text = string.Empty;
            }
        }

        private void Init()
        {
        }

        /// <summary>
        /// Repeats the RefreshText steps exactly, with the same precedence of locID over locType
        /// and the same replacements.
        /// </summary>
        public void UpdateText()
        {
            string text = string.Empty;
            if (this.locID > 0)
            {
                text = LMMonoSingleton<LocManager>.GetInstance().bui((s) this.locID);
            }
            else
            {
                text = LMMonoSingleton<LocManager>.GetInstance().bui(this.locType);
            }
            if ((text != null) && (text.Length > 0))
            {
                text = text.Replace("<br>", "\n");
                text = text.Replace("{CM}", ",");
                if (base.GetComponent<Text>() != null)
                {
                    base.GetComponent<Text>().text = text;
                }
                else
                {
                    Debug.Log("-------------loc error---------" + base.gameObject.name);
                }
            }
            else if (base.GetComponent<Text>() != null)
            {
                base.GetComponent<Text>().text = string.Empty;
            }
        }
    }
}
