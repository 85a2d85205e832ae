using Newtonsoft.Json;

/// <summary>
/// Reads the JSON the Android side sends into the public fields of T.
/// </summary>
public class JsonTooles {

    public static T read<T>(string json) {
        return JsonConvert.DeserializeObject<T>(json);
    }
}
