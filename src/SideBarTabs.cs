namespace cyberio {
    /// <summary>
    /// The desktop side bar's hover pop-outs. TacticsTabs has no pop-out, so showing it hides
    /// them all.
    /// </summary>
    public enum SideBarTabs {
        ClubTabs,
        FacilitiesTabs,
        CompetitionTabs,
        TransfersTabs,
        SearchTabs,
        CommunityTabs,
        ShopTabs,
        SettingsTabs,
        TacticsTabs
    }
}
