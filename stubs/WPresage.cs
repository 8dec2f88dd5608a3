// Stand-in for the Presage ad SDK: there is no ad network here, so every request is answered at
// once through the handler's no-ad callback.
public interface WHandler
{
    void OnAdNotFound();
}

public static class WPresage
{
    public static void Initialize() { }
    public static void AdToServe(string type, WHandler handler) => handler.OnAdNotFound();
}
