/// <summary>
/// A PageSelect with nothing added; only its type differs.
/// </summary>
public class SelectType2 : PageSelect {
}
