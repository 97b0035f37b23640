/*
 * Parses a '$'-separated text message into a code and up to four string parameters.
 */
using System;

public class MessageUDPReceived
{
    public MessageUDPReceived(string msg)
    {
        try
        {
            // For example, "3$a$b" gives code 3, param1 "a" and param2 "b". Fields past the fifth
            // are ignored, and missing ones stay null.
            string[] array = msg.Split(new char[] { '$' });
            // The number is cut to its low byte, so "300" becomes 44. A non-numeric first field
            // throws and is only logged, which leaves every field at its default.
            this.code = (sbyte)Convert.ToInt64(array[0]);
            if (array.Length >= 2)
            {
                this.param1 = array[1];
            }
            if (array.Length >= 3)
            {
                this.param2 = array[2];
            }
            if (array.Length >= 4)
            {
                this.param3 = array[3];
            }
            if (array.Length >= 5)
            {
                this.param4 = array[4];
            }
        }
        catch (Exception ex)
        {
            CommonDebug.LogError(ex.StackTrace);
        }
    }

    public sbyte code;

    public string param1;

    public string param2;

    public string param3;

    public string param4;
}
