/*
 * Declares three arc kinds, numbered 0, 1 and 2 in declared order.
 */
namespace Garbebex.Model
{
	public enum ArcType
	{
		presentationArc, calculationArc, definitionArc
	}
}
