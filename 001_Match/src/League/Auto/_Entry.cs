namespace League.Auto
{
	//-- Desc : start of one auto play: stops after the last play, else counts the play and checks the round
	public class _Entry : AutoStep
	{
		public override void Execute()
		{
			if (auto.curPlayCount >= auto.maxPlayCount)
			{
				auto.LOG(Step.Entry, string.Format("{0}/{1} done", auto.curPlayCount, auto.maxPlayCount));
				auto.Stop();
				return;
			}

			auto.Start();
			auto.LOG(Step.Entry, string.Format("{0}/{1}", auto.curPlayCount, auto.maxPlayCount));
			auto.Next(Step.RoundCheck);
		}
	}
}
