/// <summary>
/// Tudo que o pedro pode interagir apertando F (NPCs, placa).
/// </summary>
public interface Iinteractable
{
    bool Interact();
}
