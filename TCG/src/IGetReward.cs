 /// <summary>
 /// One parameterless, result-free method, GetReward, that implementers supply.
 /// </summary>
 public interface IGetReward
    {
       void GetReward();
    }
