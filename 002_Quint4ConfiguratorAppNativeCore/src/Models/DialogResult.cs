/*
 * Records which dialog button was chosen and whether the action succeeded. The one-argument
 * constructor assumes success.
 */
namespace Quint4ConfiguratorAppNativeCore.Models
{
    public class DialogResult
    {
        public enum ActionType
        {
            Cancel,
            Ok
        }

        public ActionType ActionPerformed { get; }

        public bool IsSuccessful { get; internal set; }

        /// <summary>
        /// Chains to the two-argument constructor with isSuccessful set to true.
        /// </summary>
        public DialogResult(ActionType actionPerformed) : this(actionPerformed, true)
        {
        }

        public DialogResult(ActionType actionPerformed, bool isSuccessful)
        {
            ActionPerformed = actionPerformed;
            IsSuccessful = isSuccessful;
        }

    }
}
