/*
 * Tags numbered one to seven, for arrays, classes and typed values.
 */
namespace UTNotifications {
	//Binary node types
	public enum JSONBinaryTag
    {
    	Array = 1,
    	Class = 2,
    	Value = 3,
    	IntValue = 4,
    	DoubleValue = 5,
    	BoolValue = 6,
    	FloatValue = 7
    }
}
