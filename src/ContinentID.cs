namespace cyberio {
    /// <summary>
    /// Continents, as CountryData.Continent and ContinentalComp.continents hold them.
    /// </summary>
    public enum ContinentID {
        EUROPE = 1,
        SOUTH_AMERICA = 2,
        NORTH_AMERICA = 3,
        ASIA = 4,
        AFRICA = 5,
        OCEANIA = 6
    }
}
