/*
 * Runs an on-screen tuning panel. OnGUI draws a labelled text field for each car physics value
 * plus a car-choice field, and the strings typed there are kept in fields between GUI events. When
 * Done is clicked, each non-empty field is parsed and its number is written to the matching static
 * CarData field of ten car entries, whichever car is chosen. The choice number then picks a
 * resource path for Control.instance.CarLoad, that path is looked up in PlayData.CarName, and the
 * CarData run flags and counters are cleared. Awake must run GlobalDefine.init before the first
 * OnGUI, since every rectangle is scaled by GlobalDefine.screenScale.
 */
using UnityEngine;

/// <summary>
/// A MonoBehaviour with no public members, so Unity drives it only through the Awake, Start and
/// OnGUI callbacks.
/// </summary>
public class TiaoZheng : MonoBehaviour {
	
	/// <summary>
	/// Parsed numeric copies of the text fields. Each is assigned only inside the Done handler, and
	/// only when its field is non-empty, then copied out to CarData; nothing else in this class
	/// reads them back.
	/// </summary>
	private float fmass;
	private float fmaxVelocity;
	private float ffrontTorque;
	private float fbackTorque;
	private float fdirTorque;
	private float fwheelFriction;
	private float fsuspensionDistance;
	private float fsuspensionDamper;
	private float fsuspensionSpring;
	private float fsuspensionTargetPosition;
	/// <summary>
	/// Filled one axis at a time. Only axes whose box holds text are parsed and copied, so each
	/// car's CarData center of mass keeps its current value on the other axes.
	/// </summary>
	private Vector3 fcenterOfMass;
	private float fwheelMass;
	/// <summary>
	/// Integer parsed from CarChoose; it selects the resource path in the switch of the Done
	/// handler.
	/// </summary>
	private int CarNumber;
	
	
	/// <summary>
	/// Live contents of the text boxes. GUI.TextField returns the edited string on each call and
	/// OnGUI stores it back here, so the text survives between GUI events. An empty string means
	/// that CarData value is left as it is.
	/// </summary>
	private string mass;
	private string maxVelocity;
	private string frontTorque;
	private string backTorque;
	private string dirTorque;
	private string wheelFriction;
	private string suspensionDistance;
	private string suspensionDamper;
	private string suspensionSpring;
	private string suspensionTargetPosition;
	private string centerOfMassX;
	private string centerOfMassY;
	private string centerOfMassZ;
	private string wheelMass;
	/// <summary>
	/// Car selection typed as a number: 1 to 11 map to resource paths, any other integer maps to
	/// Truck/peugeot, and an empty box maps to Truck/luhuweishi.
	/// </summary>
	private string CarChoose;
	
	/// <summary>
	/// Unity calls Awake before Start and before any OnGUI, so GlobalDefine.init has already been
	/// called when the layout below reads GlobalDefine.screenScale.
	/// </summary>
	void Awake() {
		GlobalDefine.init ();
	}
	
	void Start () 
	{
		// Every box starts empty, so a box the user never touches is skipped on Done instead of
		// being parsed.
		mass = string.Empty;
		maxVelocity = string.Empty;
		frontTorque = string.Empty;
		backTorque = string.Empty;
		dirTorque = string.Empty;
		wheelFriction = string.Empty;
		suspensionDistance = string.Empty;
		suspensionDamper = string.Empty;
		suspensionSpring = string.Empty;
		suspensionTargetPosition = string.Empty;
		centerOfMassX = string.Empty;
		centerOfMassY = string.Empty;
		centerOfMassZ = string.Empty;
		wheelMass = string.Empty;
		CarChoose = string.Empty;
	}
	
	/// <summary>
	/// Unity may call OnGUI several times per frame, once for each GUI event, so the controls are
	/// redrawn and the text fields re-read on every call. The 15 passed to each TextField caps its
	/// input at 15 characters.
	/// </summary>
	void OnGUI () 
	{
		// Tints every control drawn after this line, including the labels, the fields and the Done
		// button.
		GUI.color = Color.red;
		
		// Positions are in a reference layout multiplied by screenScale. Labels sit at x 20 and
		// are 150 wide, fields sit at x 180 and are 100 wide, and rows are 30 apart starting at y
		// 20. With screenScale (2, 2), this label lands at (40, 40) with a size of 300 by 50.
		GUI.Label(new Rect(20*GlobalDefine.screenScale.x,20*GlobalDefine.screenScale.y, 150 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), "Mass");
		mass = GUI.TextField(new Rect(180*GlobalDefine.screenScale.x, 20*GlobalDefine.screenScale.y, 100 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), mass, 15);
		
		// CarChoose sits in a second column on the first row, and its field is 150 wide rather
		// than 100.
		GUI.Label(new Rect(400*GlobalDefine.screenScale.x,20*GlobalDefine.screenScale.y, 150 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), "CarChoose");
		CarChoose = GUI.TextField(new Rect(560*GlobalDefine.screenScale.x, 20*GlobalDefine.screenScale.y, 150 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), CarChoose, 15);
		
		GUI.Label(new Rect(20*GlobalDefine.screenScale.x,50*GlobalDefine.screenScale.y, 150 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), "MaxVelocity");
		maxVelocity = GUI.TextField(new Rect(180*GlobalDefine.screenScale.x, 50*GlobalDefine.screenScale.y, 100 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), maxVelocity, 15);
		
		GUI.Label(new Rect(20*GlobalDefine.screenScale.x,80*GlobalDefine.screenScale.y, 150 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), "FrontTorque");
		frontTorque = GUI.TextField(new Rect(180*GlobalDefine.screenScale.x, 80*GlobalDefine.screenScale.y, 100 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), frontTorque, 15);
		
		GUI.Label(new Rect(20*GlobalDefine.screenScale.x,110*GlobalDefine.screenScale.y, 150 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), "BackTorque");
		backTorque = GUI.TextField(new Rect(180*GlobalDefine.screenScale.x, 110*GlobalDefine.screenScale.y, 100 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), backTorque, 15);
		
		GUI.Label(new Rect(20*GlobalDefine.screenScale.x,140*GlobalDefine.screenScale.y, 150 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), "DirTorque");
		dirTorque = GUI.TextField(new Rect(180*GlobalDefine.screenScale.x, 140*GlobalDefine.screenScale.y, 100 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), dirTorque, 15);
		
		GUI.Label(new Rect(20*GlobalDefine.screenScale.x,170*GlobalDefine.screenScale.y, 150 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), "WheelFriction");
		wheelFriction = GUI.TextField(new Rect(180*GlobalDefine.screenScale.x, 170*GlobalDefine.screenScale.y, 100 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), wheelFriction, 15);
		
		GUI.Label(new Rect(20*GlobalDefine.screenScale.x,200*GlobalDefine.screenScale.y, 150 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), "SuspensionDistance");
		suspensionDistance = GUI.TextField(new Rect(180*GlobalDefine.screenScale.x, 200*GlobalDefine.screenScale.y, 100 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), suspensionDistance, 15);
		
		GUI.Label(new Rect(20*GlobalDefine.screenScale.x,230*GlobalDefine.screenScale.y, 150 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), "SuspensionDamper");
		suspensionDamper = GUI.TextField(new Rect(180*GlobalDefine.screenScale.x, 230*GlobalDefine.screenScale.y, 100 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), suspensionDamper, 15);
		
		GUI.Label(new Rect(20*GlobalDefine.screenScale.x,260*GlobalDefine.screenScale.y, 150 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), "SuspensionSpring");
		suspensionSpring = GUI.TextField(new Rect(180*GlobalDefine.screenScale.x, 260*GlobalDefine.screenScale.y, 100 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), suspensionSpring, 15);
		
		GUI.Label(new Rect(20*GlobalDefine.screenScale.x,290*GlobalDefine.screenScale.y, 150 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), "SuspensionTargetPosition");
		suspensionTargetPosition = GUI.TextField(new Rect(180*GlobalDefine.screenScale.x, 290*GlobalDefine.screenScale.y, 100 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), suspensionTargetPosition, 15);
		
		// The center of mass is entered as three separate boxes, one per axis, and each is applied
		// on its own when Done is clicked.
		GUI.Label(new Rect(20*GlobalDefine.screenScale.x,320*GlobalDefine.screenScale.y, 150 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), "CenterOfMassX");
		centerOfMassX = GUI.TextField(new Rect(180*GlobalDefine.screenScale.x, 320*GlobalDefine.screenScale.y, 100 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), centerOfMassX, 15);
		
		GUI.Label(new Rect(20*GlobalDefine.screenScale.x,350*GlobalDefine.screenScale.y, 150 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), "CenterOfMassY");
		centerOfMassY = GUI.TextField(new Rect(180*GlobalDefine.screenScale.x, 350*GlobalDefine.screenScale.y, 100 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), centerOfMassY, 15);
		
		GUI.Label(new Rect(20*GlobalDefine.screenScale.x,380*GlobalDefine.screenScale.y, 150 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), "CenterOfMassZ");
		centerOfMassZ = GUI.TextField(new Rect(180*GlobalDefine.screenScale.x, 380*GlobalDefine.screenScale.y, 100 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), centerOfMassZ, 15);
		
		GUI.Label(new Rect(20*GlobalDefine.screenScale.x,410*GlobalDefine.screenScale.y, 150 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), "WheelMass");
		wheelMass = GUI.TextField(new Rect(180*GlobalDefine.screenScale.x, 410*GlobalDefine.screenScale.y, 100 * GlobalDefine.screenScale.x , 25 * GlobalDefine.screenScale.y), wheelMass, 15);
		
		
		// GUI.Button returns true only for the event in which the click completes, so the whole
		// block below runs once per click. The blocks run top to bottom. If a box holds text that
		// float.Parse or int.Parse rejects, the exception ends the handler there: earlier values
		// stay applied, while later values, CarLoad and the flag resets are left untouched.
		if (GUI.Button(new Rect(400*GlobalDefine.screenScale.x,300*GlobalDefine.screenScale.y, 100 * GlobalDefine.screenScale.x , 120 * GlobalDefine.screenScale.y), "Done"))
		{
			// Only an exactly empty string is skipped. Text made only of spaces is not empty, so
			// it still goes to float.Parse, which rejects it.
			if(!mass.Equals(string.Empty))
			{
				fmass = float.Parse(mass);
				// The same mass goes to all ten listed car entries, not only to the chosen car, so
				// they all share the tuned value after Done.
				CarData.LUHUWEISHI_MASS = fmass;
				CarData.ARMY_TRUCK_MASS = fmass;
				CarData.HANMMER_H1_MASS = fmass;
				CarData.F150_MASS = fmass; 
				CarData.DKR2008_MASS = fmass;
				CarData.WUMONIKE_MASS = fmass;
				CarData.MONTORSRALLY_MASS = fmass;
				CarData.HAMMERHX_MASS = fmass; 
				CarData.PEUGEOT_MASS = fmass;
				CarData.AMG_MASS = fmass;
			}
			
			if(!maxVelocity.Equals(string.Empty))
			{
				fmaxVelocity = float.Parse(maxVelocity);
				// As with mass, one value is copied to the ten entries. Every block down to wheel
				// mass follows this pattern.
				CarData.LUHUWEISHI_MAX_VELOCITY = fmaxVelocity;
				CarData.ARMY_TRUCK_MAX_VELOCITY = fmaxVelocity;
				CarData.HANMMER_H1_MAX_VELOCITY = fmaxVelocity;
				CarData.F150_MAX_VELOCITY = fmaxVelocity; 
				CarData.DKR2008_MAX_VELOCITY = fmaxVelocity;
				CarData.WUMONIKE_MAX_VELOCITY = fmaxVelocity;
				CarData.MONTORSRALLY_MAX_VELOCITY = fmaxVelocity;
				CarData.HAMMERHX_MAX_VELOCITY = fmaxVelocity; 
				CarData.PEUGEOT_MAX_VELOCITY = fmaxVelocity;
				CarData.AMG_MAX_VELOCITY = fmaxVelocity;
			}
			
			if(!frontTorque.Equals(string.Empty))
			{
				ffrontTorque = float.Parse(frontTorque);
				CarData.LUHUWEISHI_FRONT_TORQUE = ffrontTorque;
				CarData.ARMY_TRUCK_FRONT_TORQUE = ffrontTorque;
				CarData.HANMMER_H1_FRONT_TORQUE = ffrontTorque;
				CarData.F150_FRONT_TORQUE = ffrontTorque; 
				CarData.DKR2008_FRONT_TORQUE = ffrontTorque;
				CarData.WUMONIKE_FRONT_TORQUE = ffrontTorque;
				CarData.MONTORSRALLY_FRONT_TORQUE = ffrontTorque;
				CarData.HAMMERHX_FRONT_TORQUE = ffrontTorque; 
				CarData.PEUGEOT_FRONT_TORQUE = ffrontTorque;
				CarData.AMG_FRONT_TORQUE = ffrontTorque;
			}
			
			if(!backTorque.Equals(string.Empty))
			{
				fbackTorque = float.Parse(backTorque);
				CarData.LUHUWEISHI_BACK_TORQUE = fbackTorque;
				CarData.ARMY_TRUCK_BACK_TORQUE = fbackTorque;
				CarData.HANMMER_H1_BACK_TORQUE = fbackTorque;
				CarData.F150_BACK_TORQUE = fbackTorque; 
				CarData.DKR2008_BACK_TORQUE = fbackTorque;
				CarData.WUMONIKE_BACK_TORQUE = fbackTorque;
				CarData.MONTORSRALLY_BACK_TORQUE = fbackTorque;
				CarData.HAMMERHX_BACK_TORQUE = fbackTorque; 
				CarData.PEUGEOT_BACK_TORQUE = fbackTorque;
				CarData.AMG_BACK_TORQUE = fbackTorque;
			}
			
			if(!dirTorque.Equals(string.Empty))
			{
				fdirTorque = float.Parse(dirTorque);
				CarData.LUHUWEISHI_DIR_TORQUE = fdirTorque;
				CarData.ARMY_TRUCK_DIR_TORQUE = fdirTorque;
				CarData.HANMMER_H1_DIR_TORQUE = fdirTorque;
				CarData.F150_DIR_TORQUE = fdirTorque; 
				CarData.DKR2008_DIR_TORQUE = fdirTorque;
				CarData.WUMONIKE_DIR_TORQUE = fdirTorque;
				CarData.MONTORSRALLY_DIR_TORQUE = fdirTorque;
				CarData.HAMMERHX_DIR_TORQUE = fdirTorque; 
				CarData.PEUGEOT_DIR_TORQUE = fdirTorque;
				CarData.AMG_DIR_TORQUE = fdirTorque;
			}
			
			if(!wheelFriction.Equals(string.Empty))
			{
				fwheelFriction = float.Parse(wheelFriction);
				CarData.LUHUWEISHI_WHEEL_FRICTION = fwheelFriction;
				CarData.ARMY_TRUCK_WHEEL_FRICTION = fwheelFriction;
				CarData.HANMMER_H1_WHEEL_FRICTION = fwheelFriction;
				CarData.F150_WHEEL_FRICTION = fwheelFriction; 
				CarData.DKR2008_WHEEL_FRICTION = fwheelFriction;
				CarData.WUMONIKE_WHEEL_FRICTION = fwheelFriction;
				CarData.MONTORSRALLY_WHEEL_FRICTION = fwheelFriction;
				CarData.HAMMERHX_WHEEL_FRICTION = fwheelFriction; 
				CarData.PEUGEOT_WHEEL_FRICTION = fwheelFriction;
				CarData.AMG_WHEEL_FRICTION = fwheelFriction;
			}
			
			if(!suspensionDistance.Equals(string.Empty))
			{
				fsuspensionDistance = float.Parse(suspensionDistance);
				CarData.LUHUWEISHI_SUSPENSION_DISTANCE = fsuspensionDistance;
				CarData.ARMY_TRUCK_SUSPENSION_DISTANCE = fsuspensionDistance;
				CarData.HANMMER_H1_SUSPENSION_DISTANCE = fsuspensionDistance;
				CarData.F150_SUSPENSION_DISTANCE = fsuspensionDistance; 
				CarData.DKR2008_SUSPENSION_DISTANCE = fsuspensionDistance;
				CarData.WUMONIKE_SUSPENSION_DISTANCE = fsuspensionDistance;
				CarData.MONTORSRALLY_SUSPENSION_DISTANCE = fsuspensionDistance;
				CarData.HAMMERHX_SUSPENSION_DISTANCE = fsuspensionDistance; 
				CarData.PEUGEOT_SUSPENSION_DISTANCE = fsuspensionDistance;
				CarData.AMG_SUSPENSION_DISTANCE = fsuspensionDistance;
			}
			
			if(!suspensionDamper.Equals(string.Empty))
			{
				fsuspensionDamper = float.Parse(suspensionDamper);
				CarData.LUHUWEISHI_SUSPENSION_DAMPER = fsuspensionDamper;
				CarData.ARMY_TRUCK_SUSPENSION_DAMPER = fsuspensionDamper;
				CarData.HANMMER_H1_SUSPENSION_DAMPER = fsuspensionDamper;
				CarData.F150_SUSPENSION_DAMPER = fsuspensionDamper; 
				CarData.DKR2008_SUSPENSION_DAMPER = fsuspensionDamper;
				CarData.WUMONIKE_SUSPENSION_DAMPER = fsuspensionDamper;
				CarData.MONTORSRALLY_SUSPENSION_DAMPER = fsuspensionDamper;
				CarData.HAMMERHX_SUSPENSION_DAMPER = fsuspensionDamper; 
				CarData.PEUGEOT_SUSPENSION_DAMPER = fsuspensionDamper;
				CarData.AMG_SUSPENSION_DAMPER = fsuspensionDamper;
			}
			
			if(!suspensionSpring.Equals(string.Empty))
			{
				fsuspensionSpring = float.Parse(suspensionSpring);
				CarData.LUHUWEISHI_SUSPENSION_SPRING = fsuspensionSpring;
				CarData.ARMY_TRUCK_SUSPENSION_SPRING = fsuspensionSpring;
				CarData.HANMMER_H1_SUSPENSION_SPRING = fsuspensionSpring;
				CarData.F150_SUSPENSION_SPRING = fsuspensionSpring; 
				CarData.DKR2008_SUSPENSION_SPRING = fsuspensionSpring;
				CarData.WUMONIKE_SUSPENSION_SPRING = fsuspensionSpring;
				CarData.MONTORSRALLY_SUSPENSION_SPRING = fsuspensionSpring;
				CarData.HAMMERHX_SUSPENSION_SPRING = fsuspensionSpring; 
				CarData.PEUGEOT_SUSPENSION_SPRING = fsuspensionSpring;
				CarData.AMG_SUSPENSION_SPRING = fsuspensionSpring;
			}
			
			if(!suspensionTargetPosition.Equals(string.Empty))
			{
				fsuspensionTargetPosition = float.Parse(suspensionTargetPosition);
				CarData.LUHUWEISHI_SUSPENSION_TARGET_POSITION = fsuspensionTargetPosition;
				CarData.ARMY_TRUCK_SUSPENSION_TARGET_POSITION = fsuspensionTargetPosition;
				CarData.HANMMER_H1_SUSPENSION_TARGET_POSITION = fsuspensionTargetPosition;
				CarData.F150_SUSPENSION_TARGET_POSITION = fsuspensionTargetPosition; 
				CarData.DKR2008_SUSPENSION_TARGET_POSITION = fsuspensionTargetPosition;
				CarData.WUMONIKE_SUSPENSION_TARGET_POSITION = fsuspensionTargetPosition;
				CarData.MONTORSRALLY_SUSPENSION_TARGET_POSITION = fsuspensionTargetPosition;
				CarData.HAMMERHX_SUSPENSION_TARGET_POSITION = fsuspensionTargetPosition; 
				CarData.PEUGEOT_SUSPENSION_TARGET_POSITION = fsuspensionTargetPosition;
				CarData.AMG_SUSPENSION_TARGET_POSITION = fsuspensionTargetPosition;
			}
			
			if(!centerOfMassX.Equals(string.Empty))
			{
				// Only the x component changes here. The y and z of each CarData vector are left
				// alone unless their own boxes hold text.
				fcenterOfMass.x = float.Parse(centerOfMassX);
				CarData.LUHUWEISHI_CENTER_OF_MASS.x = fcenterOfMass.x;
				CarData.ARMY_TRUCK_CENTER_OF_MASS.x = fcenterOfMass.x;
				CarData.HANMMER_H1_CENTER_OF_MASS.x = fcenterOfMass.x;
				CarData.F150_CENTER_OF_MASS.x = fcenterOfMass.x; 
				CarData.DKR2008_CENTER_OF_MASS.x = fcenterOfMass.x;
				CarData.WUMONIKE_CENTER_OF_MASS.x = fcenterOfMass.x;
				CarData.MONTORSRALLY_CENTER_OF_MASS.x = fcenterOfMass.x;
				CarData.HAMMERHX_CENTER_OF_MASS.x = fcenterOfMass.x; 
				CarData.PEUGEOT_CENTER_OF_MASS.x = fcenterOfMass.x;
				CarData.AMG_CENTER_OF_MASS.x = fcenterOfMass.x;
			}
			
			if(!centerOfMassY.Equals(string.Empty))
			{
				fcenterOfMass.y = float.Parse(centerOfMassY);
				CarData.LUHUWEISHI_CENTER_OF_MASS.y = fcenterOfMass.y;
				CarData.ARMY_TRUCK_CENTER_OF_MASS.y = fcenterOfMass.y;
				CarData.HANMMER_H1_CENTER_OF_MASS.y = fcenterOfMass.y;
				CarData.F150_CENTER_OF_MASS.y = fcenterOfMass.y; 
				CarData.DKR2008_CENTER_OF_MASS.y = fcenterOfMass.y;
				CarData.WUMONIKE_CENTER_OF_MASS.y = fcenterOfMass.y;
				CarData.MONTORSRALLY_CENTER_OF_MASS.y = fcenterOfMass.y;
				CarData.HAMMERHX_CENTER_OF_MASS.y = fcenterOfMass.y; 
				CarData.PEUGEOT_CENTER_OF_MASS.y = fcenterOfMass.y;
				CarData.AMG_CENTER_OF_MASS.y = fcenterOfMass.y;
			}
			
			if(!centerOfMassZ.Equals(string.Empty))
			{
				fcenterOfMass.z = float.Parse(centerOfMassZ);
				CarData.LUHUWEISHI_CENTER_OF_MASS.z = fcenterOfMass.z;
				CarData.ARMY_TRUCK_CENTER_OF_MASS.z = fcenterOfMass.z;
				CarData.HANMMER_H1_CENTER_OF_MASS.z = fcenterOfMass.z;
				CarData.F150_CENTER_OF_MASS.z = fcenterOfMass.z; 
				CarData.DKR2008_CENTER_OF_MASS.z = fcenterOfMass.z;
				CarData.WUMONIKE_CENTER_OF_MASS.z = fcenterOfMass.z;
				CarData.MONTORSRALLY_CENTER_OF_MASS.z = fcenterOfMass.z;
				CarData.HAMMERHX_CENTER_OF_MASS.z = fcenterOfMass.z; 
				CarData.PEUGEOT_CENTER_OF_MASS.z = fcenterOfMass.z;
				CarData.AMG_CENTER_OF_MASS.z = fcenterOfMass.z;
			}
			
			if(!wheelMass.Equals(string.Empty))
			{
				fwheelMass = float.Parse(wheelMass);
				CarData.LUHUWEISHI_WHEEL_MASS = fwheelMass;
				CarData.ARMY_TRUCK_WHEEL_MASS = fwheelMass;
				CarData.HANMMER_H1_WHEEL_MASS = fwheelMass;
				CarData.F150_WHEEL_MASS = fwheelMass; 
				CarData.DKR2008_WHEEL_MASS = fwheelMass;
				CarData.WUMONIKE_WHEEL_MASS = fwheelMass;
				CarData.MONTORSRALLY_WHEEL_MASS = fwheelMass;
				CarData.HAMMERHX_WHEEL_MASS = fwheelMass; 
				CarData.PEUGEOT_WHEEL_MASS = fwheelMass;
				CarData.AMG_WHEEL_MASS = fwheelMass;
			}
			
			if(!CarChoose.Equals(string.Empty))
			{
				// int.Parse accepts only a whole number, so 3 selects Truck/hanmmer_H1, while 3.0
				// throws before CarLoad is set.
				CarNumber = int.Parse(CarChoose);
				switch(CarNumber)
				{
				// Case numbers do not follow the order of the CarData assignments above: 6 is
				// montorsrally and 8 is wumonike, while the assignments list wumonike before
				// montorsrally.
				case 1:
					Control.instance.CarLoad = "Truck/luhuweishi";
					break;
				case 2:
					Control.instance.CarLoad = "Truck/army_truck";
					break;
				case 3:
					Control.instance.CarLoad = "Truck/hanmmer_H1";
					break;
				case 4:
					Control.instance.CarLoad = "Truck/f150";
					break;
				case 5:
					Control.instance.CarLoad = "Truck/2008dkr";
					break;
				case 6:
					Control.instance.CarLoad = "Truck/montorsrally";
					break;
				case 7:
					Control.instance.CarLoad = "Truck/hammerHX";
					break;
				case 8:
					Control.instance.CarLoad = "Truck/wumonike";
					break;
				// Choice 9 names Truck/HEXAWHEEL, which has no entry among the ten sets of CarData
				// fields written above.
				case 9:
					Control.instance.CarLoad = "Truck/HEXAWHEEL";
					break;
				case 10:
					Control.instance.CarLoad = "Truck/peugeot";
					break;
				case 11:
					Control.instance.CarLoad = "Truck/AMG";
					break;
				// 0, negative numbers and 12 or more all fall here and load the same path as
				// choice 10.
				default:
					Control.instance.CarLoad = "Truck/peugeot";
					break;
					
				}
			}
			else
			{
				// An empty choice box loads the same path as choice 1.
				Control.instance.CarLoad = "Truck/luhuweishi";
			}
			// Control spawns PlayData.CarNumber (beforeNumber on non-cargo levels): the car CarLoad names.
			PlayData.CarNumber = PlayData.beforeNumber = System.Array.IndexOf(PlayData.CarName, Control.instance.CarLoad);
			
			// From here the handler sets CarData's state on the shared static class.
			// isTiaoZhengEnd and isSkip become true, returnTiaoZheng and the remaining flags
			// become false, and both counters become zero.
			CarData.isTiaoZhengEnd = true;
			CarData.returnTiaoZheng = false;
			Control.instance.count = PlayData.GuanQiaNumber;   //reload this level, not the next
			CarData.isSkip = true;
			CarData.isStart = false;
			CarData.isNitro = false;
			CarData.isBaoZha = false;
			CarData.isDingBan = false;
			CarData.isFeiLun = false;
			CarData.isLiuSha = false;
			// The counters are zeroed alongside the flags, so no nitro or star count from before
			// the click remains when the level is reloaded.
			CarData.NitroCount = 0;
			CarData.StarCount= 0;
			CarData.isQiZhongJi = false;
			CarData.isQiZhongJiMove = false;
		}
	}
}
