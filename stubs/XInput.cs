// Stand-in for the XInput game pad driver: the pad's two vibration motors, kept as speeds a host can read.
public static class XInput
{
	// Motor speeds from 0 (still) to 1 (full)
	public static float leftMotor;
	public static float rightMotor;
	
	public static void padVibration(float left, float right)
	{
		leftMotor = left;
		rightMotor = right;
	}
	
	public static void stopPadVibration()
	{
		leftMotor = 0f;
		rightMotor = 0f;
	}
}
