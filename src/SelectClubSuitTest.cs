/*
 * The generator returns null, so no club suit item is built.
 */
using com.golf.proto;
using UnityEngine;

public class SelectClubSuitTest
{
    public static CCClubSuitItem Gen_CCClubSuitItem()
    {
        return null;
    }
}
