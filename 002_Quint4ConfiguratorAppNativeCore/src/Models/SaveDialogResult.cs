/*
 * Extends the dialog result with the chosen file's name and path. The shorter constructor leaves
 * both properties null, so read them only after a result built with the longer one.
 */
namespace Quint4ConfiguratorAppNativeCore.Models
{
    public class SaveDialogResult : DialogResult
    {
        public string FileName { get; private set; }

        public string FilePath { get; private set; }

        public SaveDialogResult(ActionType actionPerformed, bool result) : base(actionPerformed, result)
        {
        }

        public SaveDialogResult(ActionType actionPerformed, bool result, string fileName, string filePath) : base(actionPerformed, result)
        {
            FileName = fileName;
            FilePath = filePath;
        }
    }
}
