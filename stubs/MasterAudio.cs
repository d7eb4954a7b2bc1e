// Master Audio 的替身（无法获得）：没有声卡，只打印声音名。
namespace DarkTonic.MasterAudio;

public static class MasterAudio { public static void PlaySound (string name) => System.Console.WriteLine ("sound: " + name); }
