/// <summary>
/// Same seven values and numbers as Alignment, as a separate type.
/// </summary>
public enum Alignment2
{
	None = 0,
	LeftTop = 1,
	RightTop = 2,
	LeftBot = 3,
	RightBot = 4,
	MiddleTop = 5,
	MiddleBot = 6,
}
