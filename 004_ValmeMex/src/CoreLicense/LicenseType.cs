using System.Security.Cryptography;

namespace ValmeMex.CoreLicense
{
    /// <summary> Values that represent license types. </summary>
    public enum LicenseType
    {
        /// <summary> A binary constant representing the trial flag. </summary>
        Trial = 0,
        /// <summary> A binary constant representing the license flag. </summary>
        License = 1,
        /// <summary> A binary constant representing the expired flag. </summary>
        Expired = 2,
    }
}
