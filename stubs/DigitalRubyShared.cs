// Stand-in for the gestures asset (namespace DigitalRubyShared), which can't be had here.
// ChessManager names the namespace and calls nothing of it.
namespace DigitalRubyShared {
}
