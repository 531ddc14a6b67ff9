namespace Entity.Concrete
{
    /// <summary>
    /// A named receipt layout; DesingString is the template text.
    /// </summary>
    public class PrintDesing
    {
        public int Id { get; set; }
        public string DesingName { get; set; }
        public string DesingString { get; set; }
    }
}
