/*
 * How a unit is placed: by lane or by position.
 */
namespace Domain.Model
{
	public enum PlacementType
	{
		Lane,
		Position
	}
}
