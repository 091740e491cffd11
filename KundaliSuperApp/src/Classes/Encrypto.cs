namespace KundaliSuperApp.Classes
{
    /// <summary>
    /// Stand-in for the language packs' text decoder. The packs' own encoding is not reproduced:
    /// Decrypt returns the stored value as it is.
    /// </summary>
    public class Encrypto
    {
        public string Decrypt(string val)
        {
            return val;
        }
    }
}
