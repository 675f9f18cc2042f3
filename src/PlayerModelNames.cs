/// <summary>The player's swappable models; the first is the default.</summary>
public enum PlayerModelNames {LurkUnarmored, LurkUnarmoredRagdoll}
