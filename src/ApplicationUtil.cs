/*
 * Gives other code a single call that ends the running application.
 */
using UnityEngine;

public class ApplicationUtil {
	public static void Quit() {
		Application.Quit();
	}
}
