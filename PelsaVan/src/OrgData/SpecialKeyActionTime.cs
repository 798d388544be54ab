/*
 * Holds one key's action-time setting: an integer key code, an optional name that starts null, and
 * an integer action time. The properties are plain get/set pairs; nothing links KeyName to
 * KeyCode, so the two can disagree.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// 类说明:特殊按键动作时间
    /// </summary>
    public class SpecialKeyActionTime
    {
        private int keyCode = 0;
        /// <summary>
        /// 按键编号
        /// </summary>
        public int KeyCode
        {
            get { return this.keyCode; }
            set { this.keyCode = value; }
        }

        private string keyName = null;
        /// <summary>
        /// 按键名称
        /// </summary>
        public string KeyName
        {
            get { return this.keyName; }
            set { this.keyName = value; }
        }

        private int actionTime = 0;
        /// <summary>
        /// 动作时间
        /// </summary>
        public int ActionTime
        {
            get { return this.actionTime; }
            set { this.actionTime = value; }
        }
    }
}
