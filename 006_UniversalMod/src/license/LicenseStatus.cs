namespace UniversalMod.license
{
    /// <summary>
    /// Enumerator opisuje mo¿liwe stany licencji
    /// </summary>
    public enum LicenseStatus 
    {
        /// <summary>
        /// First member, so it is zero and this type's default.
        /// </summary>
        OK,             // Licencja w porz¹dku       
        WARNING,        // Licencja ograniczona         
        ERROR,          // Licencja jest nieaktywna
        NOLICENSE       // Brak licencji
    };           
}
