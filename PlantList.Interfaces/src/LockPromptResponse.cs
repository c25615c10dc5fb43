/*
 * The user's answer to a lock prompt, returned by IEditor.ShowLockPrompt.
 */
namespace GarvoLio
{
  public enum LockPromptResponse
  {
    Cancel,
    OpenAnyway,
    UseAnotherFile,
  }
}
