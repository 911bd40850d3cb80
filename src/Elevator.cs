/*
 * Moves the object along a fixed path of straight legs, one leg per value of direction: down,
 * right, up, right, then down again. Update picks the Elevator35 value for the current leg, stores
 * it in currentState and passes it to ElevatorState. ElevatorState shifts the position by speed
 * times frame time along one axis. Each leg ends when a position threshold is crossed, and
 * direction is then advanced to the next leg.
 */
using UnityEngine;

public class Elevator : MonoBehaviour
{

    public float speed;
    public float WDspeed;
    public Elevator35 currentState;
    /// <summary>
    /// Selects the current leg, from 0 to 4, and starts at whatever value is set on the component.
    /// </summary>
    public int direction;
    // Update is called once per frame
    void Update()
    {
			// These checks are separate ifs, so in the frame where direction advances, the next
			// leg also runs once.
			if(direction==0){
        			currentState = Elevator35.Down;
					ElevatorState(currentState);
				if(this.transform.position.y<=-1){
					direction=1;
					}
			}
			
			if(direction==1){
					currentState = Elevator35.Right;
					ElevatorState(currentState);
				if(this.transform.position.x>-1.7f){
					direction=2;
					}
			}
			if(direction==2){
					currentState = Elevator35.Up;
					ElevatorState(currentState);
				if(this.transform.position.y>=1.9f){
					direction=3;
					}
			}
			
			if(direction==3){
					currentState = Elevator35.Right;
					ElevatorState(currentState);
				if(this.transform.position.x>0.3f){
					direction=4;
					}
			}
		
			// After this leg direction becomes 5, which no branch handles, so Update moves the
			// object no further.
			if(direction==4){
					currentState = Elevator35.Down;
					ElevatorState(currentState);
				if(this.transform.position.y<=-1.12f){
					direction=5;
					}
			}
			
    }
    public void ElevatorState(Elevator35 state){
        switch (state)
        {
            case Elevator35.Up:
                // Each case moves by speed times Time.deltaTime on one axis, for example speed 2
                // at 0.02 s per frame gives 0.04 units.
                this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y+(speed * Time.deltaTime),this.transform.position.z);
                break;
            case Elevator35.Down:
                this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y-(speed * Time.deltaTime),this.transform.position.z);
                break;
            case Elevator35.Right:
               this.transform.position = new Vector3(this.transform.position.x+(speed * Time.deltaTime),this.transform.position.y,this.transform.position.z);

                break;
            case Elevator35.Left:
                this.transform.position = new Vector3(this.transform.position.x-(speed * Time.deltaTime),this.transform.position.y,this.transform.position.z);

                break;
        }
    }

}
