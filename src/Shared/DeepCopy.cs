using System.Text.Json;

namespace App_ConsoleDx.Shared;

public static class DeepCopy
{
    public static T? CloneJson<T>(T source)
    {
        // Don't serialize a null object, simply return the default for that object
        if (source == null)
        {
            return default;
        }

        // The copy is a JSON round trip, so only members System.Text.Json serializes are carried
        // over; everything else comes back at its default.
        string serializedObject = JsonSerializer.Serialize(source);

        return JsonSerializer.Deserialize<T>(serializedObject);
    }
}
