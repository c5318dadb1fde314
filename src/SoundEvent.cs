/// <summary>
/// Signature for handlers taking a Sound as their only argument.
/// </summary>
public delegate void SoundEvent (Sound target);
