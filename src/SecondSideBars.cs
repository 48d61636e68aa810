namespace cyberio {
    /// <summary>
    /// The second-level tab bars of the side bar; UI.secondSideBars holds one object for each.
    /// </summary>
    public enum SecondSideBars {
        ClubTabs,
        FacilitiesTabs,
        CompTabs,
        TransferTabs,
        ShopTabs,
        SettingsTab,
        SearchTabs,
        OppClubTabs,
        CommunityTabs
    }
}
