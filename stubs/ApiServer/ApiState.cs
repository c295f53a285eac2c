// Stand-in for the delivery-service API: the state it keeps in memory (tokens, profiles, the
// messages it would have sent) and the data files it answers from.
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace MyParcelLive.ApiServer;

/// <summary>
/// Tokens, profiles by token, and the outbox. Callers lock the instance while they read or change
/// it.
/// </summary>
public class ApiState
{
    public HashSet<string> Tokens { get; } = new(StringComparer.OrdinalIgnoreCase);
    public Dictionary<string, Profile> Profiles { get; } = new(StringComparer.OrdinalIgnoreCase);
    public List<SentMessage> Outbox { get; } = new();

    /// <summary>
    /// Stands in for the text or e-mail that would carry the message: printed and kept.
    /// </summary>
    public void Send(string channel, string to, string text)
    {
        Outbox.Add(new SentMessage(channel, to, text, DateTime.UtcNow));
        Console.WriteLine($"[{channel} to {to}] {text}");
    }

    public static string NewCode(int digits) =>
        RandomNumberGenerator.GetInt32((int)Math.Pow(10, digits)).ToString().PadLeft(digits, '0');
}

public record SentMessage(string Channel, string To, string Text, DateTime SentAt);

/// <summary>
/// One account. The alternative delivery places are kept as the JSON the app sent.
/// </summary>
public class Profile
{
    public string? FirstName { get; set; }
    public string? LastName { get; set; }
    public string? Email { get; set; }
    public string? Phone { get; set; }
    public bool PhoneValidated { get; set; }
    public bool EmailValidated { get; set; }
    public StoredAddress? Address { get; set; }
    public JsonNode? SafePlace { get; set; }
    public JsonNode? Neighbour { get; set; }
    public JsonNode? PostOffice { get; set; }
    public string? Pin { get; set; }
    public string? EmailCode { get; set; }
}

public record StoredAddress(string HouseNumber, string StreetName, string TownCity, string Postcode, string? DriverNotes)
{
    public string FullAddress => string.Join(", ", new[] { HouseNumber, StreetName, TownCity, Postcode }.Where(part => part.Length > 0));
}

public record AddressRecord(string HouseNumber, string StreetName, string TownCity, string Postcode, double Latitude, double Longitude);

public record OpeningHours(string DayOfWeek, string OpeningTime, string ClosingTime, JsonElement? LunchHours);

public record PostOfficeRecord(int Id, string LocationName, string Address, string City, string Postcode, double Latitude, double Longitude, List<OpeningHours> Hours);

public record ParcelEvent(string EventDate, string EventFullDate, string Description, string Location);

public record ParcelRecord(string TrackingReference, string? DisplayAddress, string? Postcode, string? Phone, string? Status,
    string? SummaryMessage, string? Signature, List<ParcelEvent>? Events, JsonElement? Route, List<string>? Items);

public record PolicyRecord(string Html, string Name, string LastModifiedDate);

/// <summary>
/// Reads the data files on each request, so an edited file is answered from at once.
/// </summary>
public class DataFiles(string directory)
{
    private static readonly JsonSerializerOptions Options = new() { PropertyNameCaseInsensitive = true };

    public List<AddressRecord> Addresses => Read<List<AddressRecord>>("addresses.json");
    public List<PostOfficeRecord> PostOffices => Read<List<PostOfficeRecord>>("post-offices.json");
    public List<ParcelRecord> Parcels => Read<List<ParcelRecord>>("parcels.json");
    public Dictionary<string, PolicyRecord> Policies => Read<Dictionary<string, PolicyRecord>>("policies.json");

    private T Read<T>(string name) =>
        JsonSerializer.Deserialize<T>(File.ReadAllText(Path.Combine(directory, name)), Options)
        ?? throw new InvalidDataException($"{name} is empty");
}

public static class Text
{
    private static readonly Regex UkPostcode = new(@"^[A-Z]{1,2}[0-9][A-Z0-9]?\s?[0-9][A-Z]{2}$", RegexOptions.IgnoreCase);

    public static bool IsUkPostcode(string? postcode) => postcode != null && UkPostcode.IsMatch(postcode.Trim());

    /// <summary>
    /// Upper case without spaces, so "zx1 4ab" and "ZX14AB" are the same postcode.
    /// </summary>
    public static string Postcode(string? postcode) => (postcode ?? string.Empty).Replace(" ", string.Empty).ToUpperInvariant();

    /// <summary>
    /// Digits only, with +44 read as a leading 0, so "+44 7700 900123" and "07700900123" match.
    /// </summary>
    public static string Phone(string? phone)
    {
        var digits = new string((phone ?? string.Empty).Where(char.IsDigit).ToArray());
        return digits.StartsWith("44") ? "0" + digits[2..] : digits;
    }
}
