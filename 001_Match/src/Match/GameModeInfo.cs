/*
 * Every read of modeString, awayString or homeString calls a virtual getter, so subclass overrides
 * of GetModeString and GetValueString decide the text; the base gives empty strings and reports
 * GameMode.Editor.
 */
namespace Match {
    public class GameModeInfo {
        public int awayValue {
            protected set;
            get;
        }

        public int homeValue {
            protected set;
            get;
        }

        /// <summary>
        /// The base ignores the parameters, so homeValue and awayValue keep their default of 0
        /// until a subclass sets them.
        /// </summary>
        public virtual void Apply(params object[] parameters) {
        }

        public virtual GameMode GetGameMode() {
            return GameMode.Editor;
        }

        public string modeString {
            get {
                return GetModeString();
            }
        }

        public string awayString {
            get {
                return GetValueString(true);
            }
        }

        public string homeString {
            get {
                return GetValueString(false);
            }
        }

        public virtual string GetModeString() {
            return string.Empty;
        }

        /// <summary>
        /// awayString passes true and homeString passes false.
        /// </summary>
        public virtual string GetValueString(bool isAway) {
            return string.Empty;
        }
    }
}
