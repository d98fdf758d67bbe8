using System.Collections;

namespace ra.port.DocClass
{
	/// <summary>
	/// Cargo lines of a ship call or an export booking.
	/// </summary>
	public class CargoInfoLst : CollectionBase
	{
		public void Add(CargoInfo itm)
		{
			this.List.Add(itm);
		}

		public CargoInfo Item(int index)
		{
			return (CargoInfo) this.List[index];
		}
	}

	/// <summary>
	/// Cargo detail lines of a ship call.
	/// </summary>
	public class CargoDtlsInfoLst : CollectionBase
	{
		public void Add(CargoDtlsInfo itm)
		{
			this.List.Add(itm);
		}

		public CargoDtlsInfo Item(int index)
		{
			return (CargoDtlsInfo) this.List[index];
		}
	}

	/// <summary>
	/// Port operations of a ship call.
	/// </summary>
	public class PortOprtLst : CollectionBase
	{
		public void Add(PortOprtInfo itm)
		{
			this.List.Add(itm);
		}

		public PortOprtInfo Item(int index)
		{
			return (PortOprtInfo) this.List[index];
		}
	}

	/// <summary>
	/// Containers of a document.
	/// </summary>
	public class ContainerInfoLst : CollectionBase
	{
		public void Add(ContainerInfo itm)
		{
			this.List.Add(itm);
		}

		public ContainerInfo Item(int index)
		{
			return (ContainerInfo) this.List[index];
		}
	}

	/// <summary>
	/// Part statuses of a container.
	/// </summary>
	public class ContPartStatusLst : CollectionBase
	{
		public void Add(ContPartStatus itm)
		{
			this.List.Add(itm);
		}

		public ContPartStatus Item(int index)
		{
			return (ContPartStatus) this.List[index];
		}
	}

	/// <summary>
	/// Part statuses of a container condition.
	/// </summary>
	public class ContStatusLst : CollectionBase
	{
		public void Add(ContStatus itm)
		{
			this.List.Add(itm);
		}

		public ContStatus Item(int index)
		{
			return (ContStatus) this.List[index];
		}
	}

	/// <summary>
	/// Load and discharge quantities.
	/// </summary>
	public class LoadDiscQtyLst : CollectionBase
	{
		public void Add(LoadDiscQty itm)
		{
			this.List.Add(itm);
		}

		public LoadDiscQty Item(int index)
		{
			return (LoadDiscQty) this.List[index];
		}
	}

	/// <summary>
	/// Cargo shifting lines.
	/// </summary>
	public class ShiftCargoLst : CollectionBase
	{
		public void Add(ShiftCargo itm)
		{
			this.List.Add(itm);
		}

		public ShiftCargo Item(int index)
		{
			return (ShiftCargo) this.List[index];
		}
	}

	/// <summary>
	/// Machinery request lines.
	/// </summary>
	public class MachineInfoLst : CollectionBase
	{
		public void Add(MachineInfo itm)
		{
			this.List.Add(itm);
		}

		public MachineInfo Item(int index)
		{
			return (MachineInfo) this.List[index];
		}
	}

	/// <summary>
	/// Gang request lines.
	/// </summary>
	public class GangInfoLst : CollectionBase
	{
		public void Add(GangInfo itm)
		{
			this.List.Add(itm);
		}

		public GangInfo Item(int index)
		{
			return (GangInfo) this.List[index];
		}
	}

	/// <summary>
	/// Food supply request lines.
	/// </summary>
	public class FoodInfoLst : CollectionBase
	{
		public void Add(FoodInfo itm)
		{
			this.List.Add(itm);
		}

		public FoodInfo Item(int index)
		{
			return (FoodInfo) this.List[index];
		}
	}

	/// <summary>
	/// Water supply request lines.
	/// </summary>
	public class WaterInfoLst : CollectionBase
	{
		public void Add(WaterInfo itm)
		{
			this.List.Add(itm);
		}

		public WaterInfo Item(int index)
		{
			return (WaterInfo) this.List[index];
		}
	}

	/// <summary>
	/// Simultaneous operation request lines.
	/// </summary>
	public class SimultaneousInfoLst : CollectionBase
	{
		public void Add(SimultaneousInfo itm)
		{
			this.List.Add(itm);
		}

		public SimultaneousInfo Item(int index)
		{
			return (SimultaneousInfo) this.List[index];
		}
	}

	/// <summary>
	/// Open TL request lines. Read by index with [i].
	/// </summary>
	public class OpenTLList : CollectionBase
	{
		public void Add(OpenTL itm)
		{
			this.List.Add(itm);
		}

		public OpenTL this[int index]
		{
			get
			{
				return (OpenTL) this.List[index];
			}
		}
	}

	/// <summary>
	/// Other service request lines. Read by index with [i].
	/// </summary>
	public class OtherSerList : CollectionBase
	{
		public void Add(OtherSer itm)
		{
			this.List.Add(itm);
		}

		public OtherSer this[int index]
		{
			get
			{
				return (OtherSer) this.List[index];
			}
		}
	}

	/// <summary>
	/// Bays of a crane sequence.
	/// </summary>
	public class CraneList : CollectionBase
	{
		public void Add(CraneInfo itm)
		{
			this.List.Add(itm);
		}

		public CraneInfo Item(int index)
		{
			return (CraneInfo) this.List[index];
		}
	}

	/// <summary>
	/// Cargo items of a stuffing or unstuffing request.
	/// </summary>
	public class StuffList : CollectionBase
	{
		public void Add(StuffInfo itm)
		{
			this.List.Add(itm);
		}

		public StuffInfo Item(int index)
		{
			return (StuffInfo) this.List[index];
		}
	}
}
