public static partial class Scenes
{
    static void LevelSelect() { }
    static void CharacterSelect() { }
    static void Level() { }
}
