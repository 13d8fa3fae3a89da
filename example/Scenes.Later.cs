public static partial class Scenes
{
    static void CharacterSelect() { }
    static void Level() { }
}
