namespace Garbebex.Model
{
	/// <summary>
	/// The XBRLCategory IDs that Association.StructureType holds; the numbers are stored values.
	/// </summary>
	public enum AssociationType
	{
		Presentation = 1, Calculation = 2, Definition = 3
	}
}
