namespace Panels
{
	/// <summary>
	/// The kind of list OpenOrSave asks for: Plant is a ".dpl" Plant List, Material a ".dlb" Material List.
	/// </summary>
	public enum ListType
	{
		Plant,
		Material
	}
}
