// Stand-in for the delivery-service API that the core's data services call: the v1.8 routes under
// /api on 127.0.0.1. Tokens and profiles live in memory; addresses, post offices, parcels and legal
// policies come from the files in Data/. A PIN or e-mail the service would send is printed on the
// console and kept in the outbox (GET /outbox), as the text or mail channel would hold it.
using System.Text.Json.Nodes;

namespace MyParcelLive.ApiServer;

public static class ApiServer
{
    private const string TokenHeader = "UserToken";

    /// <summary>
    /// Starts the service on url, e.g. "http://127.0.0.1:0" for a free port; app.Urls then names
    /// the one taken.
    /// </summary>
    public static WebApplication Start(string url)
    {
        var app = Create(new[] { "--urls", url });
        app.StartAsync().GetAwaiter().GetResult();
        return app;
    }

    /// <summary>
    /// Listens on http://127.0.0.1:5080 unless --urls says otherwise (port 0 takes a free port);
    /// --DataDir points at another folder of data files.
    /// </summary>
    public static WebApplication Create(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        if (string.IsNullOrEmpty(builder.Configuration["urls"]))
        {
            builder.WebHost.UseUrls("http://127.0.0.1:5080");
        }

        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        builder.Services.ConfigureHttpJsonOptions(options => options.SerializerOptions.PropertyNamingPolicy = null);

        var app = builder.Build();
        var data = new DataFiles(builder.Configuration["DataDir"] ?? Path.Combine(AppContext.BaseDirectory, "Data"));
        var state = new ApiState();

        // Every API call but createToken needs a token the service issued.
        app.Use(async (context, next) =>
        {
            var path = context.Request.Path;
            var token = context.Request.Headers[TokenHeader].ToString();
            if (path.StartsWithSegments("/api") && !path.Value!.EndsWith("/createToken", StringComparison.OrdinalIgnoreCase))
            {
                lock (state)
                {
                    if (!state.Tokens.Contains(token))
                    {
                        context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                        return;
                    }
                }
            }

            await next();
        });

        // Answers the app's reachability probe.
        app.MapGet("/", () => "OK");

        app.MapGet("/outbox", () =>
        {
            lock (state)
            {
                return state.Outbox.ToList();
            }
        });

        app.MapGet("/verify-email/{code}", (string code) =>
        {
            lock (state)
            {
                var profile = state.Profiles.Values.FirstOrDefault(p => p.EmailCode == code);
                if (profile == null)
                {
                    return Results.NotFound("This link is not valid.");
                }

                profile.EmailCode = null;
                profile.EmailValidated = true;
                return Results.Text("Your e-mail address is confirmed.");
            }
        });

        var api = app.MapGroup("/api/v1.8");
        MapUserProfiles(api, state, data);
        MapPlaces(api, data);
        MapTracking(api, data);
        MapLegalPolicies(api, data);
        return app;
    }

    private static void MapUserProfiles(RouteGroupBuilder api, ApiState state, DataFiles data)
    {
        api.MapPost("/UserProfiles/createToken", () =>
        {
            var token = Guid.NewGuid().ToString();
            lock (state)
            {
                state.Tokens.Add(token);
            }

            return Results.Json(token);
        });

        api.MapPost("/UserProfiles/CreateProfile", async (HttpContext context) =>
        {
            var body = await ReadBodyAsync(context.Request);
            if (body?["ProfileData"] is not JsonObject details)
            {
                return Results.BadRequest();
            }

            var token = Token(context);
            var requestType = (RequestType)((int?)body["RequestType"] ?? 0);
            var captchaSolved = !string.IsNullOrWhiteSpace((string?)body["ConfirmationToken"]);
            lock (state)
            {
                state.Profiles.TryGetValue(token, out var profile);
                string? error = null;
                if ((requestType is RequestType.Registration or RequestType.EmailUpdate or RequestType.PhoneNumberUpdate) && !captchaSolved)
                {
                    error = "The captcha could not be verified. Please try again.";
                }
                else if (requestType == RequestType.Registration)
                {
                    profile = new Profile { Email = (string?)details["Email"], Phone = (string?)details["Phone"] };
                    SetNames(profile, details);
                    state.Profiles[token] = profile;
                    SendPin(state, profile);
                    SendEmailCheck(state, profile, context.Request);
                }
                else if (profile == null)
                {
                    error = "We could not find your registration. Please register again.";
                }
                else if (requestType == RequestType.EmailUpdate)
                {
                    profile.Email = (string?)details["Email"];
                    profile.EmailValidated = false;
                    SendEmailCheck(state, profile, context.Request);
                }
                else if (requestType == RequestType.PhoneNumberUpdate)
                {
                    profile.Phone = (string?)details["Phone"];
                    profile.PhoneValidated = false;
                    SendPin(state, profile);
                }
                else if (requestType == RequestType.ResendPin)
                {
                    SendPin(state, profile);
                }
                else
                {
                    SetNames(profile, details);
                }

                return Results.Json(new { UserProfileData = error == null ? ProfileJson(token, profile!) : null, ValidationError = error });
            }
        });

        api.MapGet("/UserProfiles/CheckPin", (string token, string pin) =>
        {
            lock (state)
            {
                if (!state.Profiles.TryGetValue(token, out var profile) || profile.Pin == null)
                {
                    return Results.Json(new { UserProfileData = (object?)null, ValidationError = "No PIN has been sent. Please ask for a new PIN." });
                }

                if (profile.Pin != pin.Trim())
                {
                    return Results.Json(new { UserProfileData = (object?)null, ValidationError = "The PIN is not correct. Please check it and try again." });
                }

                profile.Pin = null;
                profile.PhoneValidated = true;

                // An account registered before with this phone or e-mail, on another token, is
                // recovered: its delivery details move to this profile.
                var known = state.Profiles.FirstOrDefault(entry => entry.Value != profile && entry.Value.Address != null
                    && (Text.Phone(entry.Value.Phone) == Text.Phone(profile.Phone)
                        || string.Equals(entry.Value.Email, profile.Email, StringComparison.OrdinalIgnoreCase)));
                if (known.Value != null)
                {
                    profile.Address = known.Value.Address;
                    profile.SafePlace = known.Value.SafePlace;
                    profile.Neighbour = known.Value.Neighbour;
                    profile.PostOffice = known.Value.PostOffice;
                    state.Profiles.Remove(known.Key);
                }

                var address = profile.Address;
                var json = ProfileJson(token, profile);
                json["AddressData"] = address == null ? null : new JsonObject
                {
                    ["DriverNotes"] = address.DriverNotes,
                    ["FullAddress"] = new JsonObject
                    {
                        ["HouseNumber"] = address.HouseNumber,
                        ["Postcode"] = address.Postcode,
                        ["StreetName"] = address.StreetName,
                        ["TownCity"] = address.TownCity
                    }
                };
                return Results.Json(new { UserProfileData = json, ValidationError = (string?)null });
            }
        });

        api.MapGet("/UserProfiles/GetProfile/{token}", (string token) =>
        {
            lock (state)
            {
                return Results.Json(new { UserProfileData = state.Profiles.TryGetValue(token, out var profile) ? ProfileJson(token, profile) : null });
            }
        });

        api.MapDelete("/UserProfiles/Delete", async (HttpContext context) =>
        {
            var body = await ReadBodyAsync(context.Request);
            var token = (string?)body?["ProfileData"]?["Token"];
            if (token == null)
            {
                return Results.BadRequest();
            }

            lock (state)
            {
                state.Profiles.Remove(token);
                state.Tokens.Remove(token);
            }

            return Results.Ok();
        });

        api.MapPut("/UserProfiles/SaveAddress", async (HttpContext context) =>
        {
            var body = await ReadBodyAsync(context.Request);
            if (body?["ProfileData"] is not JsonObject details)
            {
                return Results.BadRequest();
            }

            StoredAddress? address = null;
            if (body["AddressData"] is JsonObject addressData)
            {
                address = SplitAddress((string?)addressData["FullAddress"], (string?)addressData["DriverNotes"]);
                if (address == null)
                {
                    return Results.BadRequest(new { Message = "The address must end with a UK postcode." });
                }
            }

            var token = Token(context);
            lock (state)
            {
                if (!state.Profiles.TryGetValue(token, out var profile))
                {
                    return Results.BadRequest(new { Message = "There is no profile for this token." });
                }

                SetNames(profile, details);
                profile.Address = address ?? profile.Address;
                return Results.Json(new { UserProfileData = ProfileJson(token, profile) });
            }
        });

        MapSave(api, state, "SaveSafePlaceData", "SafePlaceData", (profile, place) => profile.SafePlace = place);
        MapSave(api, state, "SaveNeighbourData", "NeighbourData", (profile, place) => profile.Neighbour = place);
        MapSave(api, state, "SavePostOfficeData", "PostOfficeData", (profile, place) => profile.PostOffice = place);
    }

    /// <summary>
    /// A place sent with only empty values clears it; the reply echoes what was sent.
    /// </summary>
    private static void MapSave(RouteGroupBuilder api, ApiState state, string action, string section, Action<Profile, JsonNode?> store)
    {
        api.MapPut($"/UserProfiles/{action}", async (HttpContext context) =>
        {
            var body = await ReadBodyAsync(context.Request);
            if (body?[section] is not JsonObject place)
            {
                return Results.BadRequest();
            }

            var token = Token(context);
            lock (state)
            {
                if (!state.Profiles.TryGetValue(token, out var profile))
                {
                    return Results.BadRequest(new { Message = "There is no profile for this token." });
                }

                var isEmpty = place.All(value => value.Value == null || value.Value.ToString() is "" or "false");
                store(profile, isEmpty ? null : place.DeepClone());
                var json = ProfileJson(token, profile);
                json[section] = place.DeepClone();
                return Results.Json(new { UserProfileData = json });
            }
        });
    }

    private static void MapPlaces(RouteGroupBuilder api, DataFiles data)
    {
        api.MapGet("/UserProfiles/FullAddressObj/{postcode}", (string postcode) =>
            data.Addresses.Where(address => Text.Postcode(address.Postcode) == Text.Postcode(postcode))
                .Select(address => new { address.HouseNumber, address.StreetName, address.TownCity, address.Postcode }));

        // The address is the app's one-line address ending with the postcode; an unknown one is
        // answered with null.
        api.MapGet("/PostOfficeLocation/AddressGeoCoordinates", (string address) =>
        {
            var parts = address.Split(',').Select(part => part.Trim()).ToList();
            var match = data.Addresses.Where(known => Text.Postcode(known.Postcode) == Text.Postcode(parts.Last()))
                .OrderByDescending(known => parts.Contains(known.HouseNumber) && parts.Contains(known.StreetName))
                .FirstOrDefault();
            return Results.Json(match == null ? null : new { match.Latitude, match.Longitude });
        });

        // Post offices within ten miles of the postcode, nearest first.
        api.MapGet("/PostOfficeLocation/NearbyPostOffices", (string postcode) =>
        {
            var place = data.Addresses.FirstOrDefault(address => Text.Postcode(address.Postcode) == Text.Postcode(postcode));
            var nearby = place == null ? new List<PostOfficeRecord>() : data.PostOffices
                .Where(office => Miles(place.Latitude, place.Longitude, office.Latitude, office.Longitude) <= 10)
                .OrderBy(office => Miles(place.Latitude, place.Longitude, office.Latitude, office.Longitude))
                .Take(5)
                .ToList();
            if (nearby.Count == 0)
            {
                return Results.NotFound(new { Message = "We could not find any post offices near this postcode." });
            }

            var now = DateTime.Now;
            return Results.Json(nearby.Select(office =>
            {
                var today = office.Hours.FirstOrDefault(hours => hours.DayOfWeek == now.DayOfWeek.ToString());
                return new
                {
                    office.Id,
                    AddressDetails = new { office.Address, office.City, office.LocationName, office.Postcode },
                    BusinessHours = today,
                    GeoLocation = new { office.Latitude, office.Longitude },
                    IsOpen = today != null && IsOpen(today, TimeOnly.FromDateTime(now))
                };
            }));
        });
    }

    private static void MapTracking(RouteGroupBuilder api, DataFiles data)
    {
        api.MapGet("/ParcelTracking/GetTrackingData/{trackingNumber}", (string trackingNumber) =>
        {
            var parcels = data.Parcels;
            var parcel = Find(parcels, trackingNumber);
            if (parcel == null)
            {
                return Results.Json(new { TrackingReference = trackingNumber, Error = "We could not find a parcel with this tracking number." });
            }

            // A consignment lists its parcels, each of which is also tracked on its own.
            var items = parcel.Items?.Select(item => Find(parcels, item)).OfType<ParcelRecord>() ?? new[] { parcel };
            return Results.Json(new
            {
                parcel.TrackingReference,
                RecipientAddress = new { parcel.DisplayAddress },
                DeliveryItems = items.Select(item => new { ItemId = item.TrackingReference, item.Status, item.SummaryMessage, item.Signature, item.Events }),
                Error = (string?)null
            });
        });

        api.MapGet("/IsMapAvailable/DisplayMap/{trackingNumber}", (string trackingNumber) =>
            Find(data.Parcels, trackingNumber)?.Route != null);

        api.MapGet("/GetTrackData/DisplayTracks/{trackingNumber}", (string trackingNumber) =>
        {
            var route = Find(data.Parcels, trackingNumber)?.Route;
            return new { Routes = route == null ? Array.Empty<object>() : new object[] { route } };
        });

        // The parcels on their way to this postcode for this phone (the e-mail is not used).
        api.MapGet("/ParcelTracking/Automatching", (string postcode, string phone) =>
            data.Parcels.Where(parcel => parcel.Status != null
                    && Text.Postcode(parcel.Postcode) == Text.Postcode(postcode)
                    && Text.Phone(parcel.Phone) == Text.Phone(phone))
                .Select(parcel => new { ParcelId = parcel.TrackingReference, parcel.Status, EventDate = parcel.Events?.FirstOrDefault()?.EventDate }));
    }

    /// <summary>
    /// Each policy comes back only when it is newer than the date the app sent for it; the
    /// service alert has no date and always comes back.
    /// </summary>
    private static void MapLegalPolicies(RouteGroupBuilder api, DataFiles data)
    {
        var dateKeys = new Dictionary<string, string>
        {
            ["CookiePolicy"] = "CookiePolicyDate",
            ["PrivacyPolicy"] = "PrivacyPolicyDate",
            ["TermsAndConditions"] = "TnCDate",
            ["ConfigID"] = "ConfigDate"
        };

        api.MapPost("/LegalPolicies/GetLegalPolicies", async (HttpContext context) =>
        {
            var body = await ReadBodyAsync(context.Request);
            if (body is not JsonObject dates)
            {
                return Results.BadRequest();
            }

            var policies = new JsonObject();
            foreach (var (name, policy) in data.Policies)
            {
                var sent = dateKeys.TryGetValue(name, out var key) ? (string?)dates[key] : null;
                var isNewer = !DateTime.TryParse(sent, out var sentDate) || DateTime.Parse(policy.LastModifiedDate) > sentDate;
                policies[name] = isNewer ? PolicyJson(policy) : null;
            }

            return Results.Json(new JsonObject { ["LegalPolicies"] = policies });
        });
    }

    private enum RequestType
    {
        Registration,
        EmailUpdate,
        PhoneNumberUpdate,
        ResendPin,
        Default
    }

    private static string Token(HttpContext context) => context.Request.Headers[TokenHeader].ToString();

    private static async Task<JsonNode?> ReadBodyAsync(HttpRequest request)
    {
        try
        {
            return await JsonNode.ParseAsync(request.Body, new JsonNodeOptions { PropertyNameCaseInsensitive = true });
        }
        catch (System.Text.Json.JsonException)
        {
            return null;
        }
    }

    private static JsonObject ProfileJson(string token, Profile profile) => new()
    {
        ["ProfileData"] = new JsonObject
        {
            ["FirstName"] = profile.FirstName,
            ["LastName"] = profile.LastName,
            ["Email"] = profile.Email,
            ["Phone"] = profile.Phone,
            ["Token"] = token,
            ["PhoneValidated"] = profile.PhoneValidated,
            ["EmailValidated"] = profile.EmailValidated
        },
        ["AddressData"] = profile.Address == null ? null : new JsonObject
        {
            ["FullAddress"] = profile.Address.FullAddress,
            ["DriverNotes"] = profile.Address.DriverNotes
        },
        ["SafePlaceData"] = profile.SafePlace?.DeepClone(),
        ["NeighbourData"] = profile.Neighbour?.DeepClone(),
        ["PostOfficeData"] = profile.PostOffice?.DeepClone()
    };

    private static JsonNode? PolicyJson(PolicyRecord policy) =>
        new JsonObject { ["Html"] = policy.Html, ["Name"] = policy.Name, ["LastModifiedDate"] = policy.LastModifiedDate };

    private static void SetNames(Profile profile, JsonObject details)
    {
        profile.FirstName = (string?)details["FirstName"];
        profile.LastName = (string?)details["LastName"];
    }

    private static void SendPin(ApiState state, Profile profile)
    {
        profile.Pin = ApiState.NewCode(6);
        state.Send("text", profile.Phone ?? string.Empty, $"Your PIN is {profile.Pin}");
    }

    private static void SendEmailCheck(ApiState state, Profile profile, HttpRequest request)
    {
        profile.EmailCode = ApiState.NewCode(8);
        state.Send("e-mail", profile.Email ?? string.Empty, $"Please confirm your e-mail address: {request.Scheme}://{request.Host}/verify-email/{profile.EmailCode}");
    }

    /// <summary>
    /// Reads "house, street, town, postcode"; a street part without a comma is split after a
    /// leading house number ("7 Larkspur Lane"). Null when the last part is not a UK postcode.
    /// </summary>
    private static StoredAddress? SplitAddress(string? fullAddress, string? driverNotes)
    {
        var parts = (fullAddress ?? string.Empty).Split(',').Select(part => part.Trim()).ToList();
        if (parts.Count < 3 || !Text.IsUkPostcode(parts[^1]))
        {
            return null;
        }

        var street = string.Join(", ", parts.Take(parts.Count - 2));
        var house = string.Empty;
        if (parts.Count > 3)
        {
            house = parts[0];
            street = string.Join(", ", parts.Skip(1).Take(parts.Count - 3));
        }
        else if (street.Split(' ', 2) is [var first, var rest] && first.Any(char.IsDigit))
        {
            house = first;
            street = rest;
        }

        return new StoredAddress(house, street, parts[^2], parts[^1].ToUpperInvariant(), driverNotes);
    }

    private static ParcelRecord? Find(List<ParcelRecord> parcels, string trackingNumber) =>
        parcels.FirstOrDefault(parcel => string.Equals(parcel.TrackingReference, trackingNumber.Trim(), StringComparison.OrdinalIgnoreCase));

    private static bool IsOpen(OpeningHours hours, TimeOnly now)
    {
        var lunch = hours.LunchHours;
        var atLunch = lunch != null
            && TimeOnly.Parse(lunch.Value.GetProperty("LunchClosing").GetString()!) <= now
            && now < TimeOnly.Parse(lunch.Value.GetProperty("LunchOpening").GetString()!);
        return TimeOnly.Parse(hours.OpeningTime) <= now && now < TimeOnly.Parse(hours.ClosingTime) && !atLunch;
    }

    private static double Miles(double latitude1, double longitude1, double latitude2, double longitude2)
    {
        const double EarthRadiusMiles = 3958.8;
        var dLatitude = (latitude2 - latitude1) * Math.PI / 180;
        var dLongitude = (longitude2 - longitude1) * Math.PI / 180;
        var a = Math.Pow(Math.Sin(dLatitude / 2), 2)
                + Math.Cos(latitude1 * Math.PI / 180) * Math.Cos(latitude2 * Math.PI / 180) * Math.Pow(Math.Sin(dLongitude / 2), 2);
        return EarthRadiusMiles * 2 * Math.Asin(Math.Sqrt(a));
    }
}
