/*
 * Colour codes 1 to 6, which discussion topics use, and comment levels 1 to 5.
 */
namespace RecipleModule {
    public enum ColorEnum : int {
        RED = 1,
        BLUE = 2,
        WHITE = 3,
        BLACK = 4,
        GREEN = 5,
        YELLOW = 6,
    }
    public enum CommentLevel : int {
        ONELEVEL = 1,
        TWOLEVEL = 2,
        THREELEVEL = 3,
        FOURLEVEL = 4,
        FIVELEVEL = 5,
    }
}
