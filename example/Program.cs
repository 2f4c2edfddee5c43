// The start: plays the host's part for the game's first scenes (filled in by the start issue).
public static class Program
{
    public static void Main() { }
}
