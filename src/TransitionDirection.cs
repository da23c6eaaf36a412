public enum TransitionDirection {
    FORWARD,
    BACKWARDS
}
