// Stand-in for PUN classic's PhotonTargets: who an RPC is sent to.
public enum PhotonTargets
{
    All,
    AllBuffered
}
