// Shared enums of the scripts. Direction matches playerControls.moveDirection: 1 right, -1 left.
public enum Direction { Left = -1, Right = 1 }

public enum monsterMode { up, down }

public enum boss5Mode { up, down }

public enum choseMode { CUBE, SW }
