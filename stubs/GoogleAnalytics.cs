// Stand-in for Google Analytics: nothing is sent; each event is recorded in order and printed.
public class GoogleAnalytics {
    public static GoogleAnalytics instance = new();
    public List<string> events = new();

    public void LogEvent(string category, string action) {
        events.Add(category + "/" + action);
        Console.WriteLine("Analytics event " + events[^1]);
    }
}
