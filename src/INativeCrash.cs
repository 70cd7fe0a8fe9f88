/// <summary>
/// Contract for a platform hook whose Crash call forces the app to crash.
/// </summary>
public interface INativeCrash
{
    void Crash();
}
