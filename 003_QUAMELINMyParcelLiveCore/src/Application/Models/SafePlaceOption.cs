namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    /// <summary>
    /// The fixed safe place choices. The text is both shown in the list and stored as the chosen
    /// location.
    /// </summary>
    public static class SafePlaceOption
    {
        public const string NoPreference = "No preference";
        public const string Porch = "Porch";
        public const string Greenhouse = "Greenhouse";
        public const string Shed = "Shed";
        public const string Conservatory = "Conservatory";
        public const string Garage = "Garage";
        public const string Letterbox = "Letterbox";
        public const string Other = "Other";
    }
}
