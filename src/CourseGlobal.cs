/*
 * Static state shared by the tutorial code: CourseManager reads the course flag, and finishing the
 * course clears it.
 */
using UnityEngine;

public class CourseGlobal{
	public static bool course;
	public static int course_no=1;
	
	public const int COURSE_NONE=0;
	public const int COURSE_MOVE=1;
	public const int COURSE_TURN=2;
	public const int COURSE_FLIPUP=3;
}
