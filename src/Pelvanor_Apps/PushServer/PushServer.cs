namespace PushServer
{
    /// <summary>
    /// Servidor Push (ADMS) do sistema de ponto, entregue aos conectores na criação; o conector ZK via SDK não o usa
    /// </summary>
    public class PushServer
    {
    }
}
