/// <summary>
/// Marks a service whose state a diagnostics view may show.
/// </summary>
public interface IInspectable {
}
