namespace Bellalin.Mobile.Services.Content
{
    /// <summary>
    /// Says whether retrieved content is usable.
    /// </summary>
    public interface IContentValidator<T>
    {
        bool Validate(T content);
    }
}
