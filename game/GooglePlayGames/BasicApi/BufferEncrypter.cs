namespace GooglePlayGames.BasicApi
{
    // This delegate is used for client requested encryption of internally
    // cached data.
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
