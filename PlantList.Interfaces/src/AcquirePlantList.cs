/*
 * Choices for how a plant list is obtained: new, opened, opened read-only, or none.
 */
namespace GarvoLio
{
  public enum AcquirePlantList
  {
    New,
    Open,
    None,
    OpenReadOnly
  }
}
