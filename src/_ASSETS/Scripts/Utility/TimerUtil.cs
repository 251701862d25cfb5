/*
 * stopTime and pause both freeze time with timeScale 0; release sets it back to 1.
 */
using UnityEngine;

public static class TimerUtil {

	public static void stopTime(){
		Time.timeScale = 0;
	}

	public static void pause(){
		Time.timeScale = 0;
	}

	public static void release(){
		Time.timeScale = 1;
	}
}
