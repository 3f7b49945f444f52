using System;

//-- Desc : 32 on/off bits in one int, addressed by bit index (an int or an enum value)
public class Bit32Flag
{
	public int flag { get; private set; }

	public Bit32Flag()
	{
		flag = 0;
	}

	public Bit32Flag(int flag)
	{
		this.flag = flag;
	}

	//-- any bit on
	public bool isActive { get { return 0 != flag; } }

	public bool IsActive(int index)
	{
		return 0 <= index && index < 32 && 0 != (flag & (1 << index));
	}

	public bool IsActive(Enum index)
	{
		return IsActive(Convert.ToInt32(index));
	}

	public void Active(int index)
	{
		if (0 <= index && index < 32)
			flag |= (1 << index);
	}

	public void Active(Enum index)
	{
		Active(Convert.ToInt32(index));
	}

	public void Inactive(int index)
	{
		if (0 <= index && index < 32)
			flag &= ~(1 << index);
	}

	public void Inactive(Enum index)
	{
		Inactive(Convert.ToInt32(index));
	}

	public void Clear()
	{
		flag = 0;
	}
}
