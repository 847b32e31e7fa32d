/// <summary>
/// A human's health works as an animal's.
/// </summary>
public class humanHealth : otherAnimalHealth {
}
