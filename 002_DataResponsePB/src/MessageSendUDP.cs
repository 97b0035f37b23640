/*
 * Declares an empty class with no fields or methods, so no code runs here.
 */
using UnityEngine;

public class MessageSendUDP
{
}
