using System;

namespace Support
{
    /// <summary>
    /// Connection profile; the six Factor fields are never set by the parsing constructor and keep
    /// their default of zero.
    /// </summary>
    internal sealed class ConnectionSettings
    {
        public string Host;
        public string UserName;
        public string Password;
        public string DatabaseName;
        public string Key;
        public string Region;

        public double Factor1;
        public double Factor2;
        public double Factor3;
        public double Factor4;
        public double Factor5;
        public double Factor6;

        public string Token;
        public bool IsEnabled;

        public ConnectionSettings()
        {
            
        }
        
        // A ";"-delimited string.
        public ConnectionSettings(string serializedString, 
            int b)
        {
            char[] delimiter = new char[]{ ';' };
            string[] deserializedArray = serializedString.Split(delimiter);

            try
            {
                // Field order in the text line is Key, Host, UserName, Password, DatabaseName,
                // Region, Token; a line with fewer than seven parts throws here, keeping the
                // fields already assigned.
                Key = deserializedArray[0];
                Host = deserializedArray[1];
                UserName = deserializedArray[2];
                Password = deserializedArray[3];
                DatabaseName = deserializedArray[4];
                Region = deserializedArray[5];
                Token = deserializedArray[6];
                IsEnabled = ConstantPool.Get(2140) != 0;
            } catch {
                // Reached on a short line, so IsEnabled is still set.
                IsEnabled = ConstantPool.Get(2144) != 0;
            }
        }
    }
}
