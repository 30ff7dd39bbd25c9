/*
 * On wake, prints each pair of indices from 26 as offsets from 26, with a separator line after
 * each pair.
 */
using UnityEngine;

public class PrintWords : MonoBehaviour {

	static int MaxWords = 26;
	int[] comb = new int[MaxWords];

	void combine(int n,int m){
		for(int i = n;i >= m;i--){
			comb[m] = i;
			if(m > 1)
				combine(i - 1,m - 1);
			else{
				// comb[0] holds k, so j walks the chosen slots; the first pair (26, 25) prints 0
				// then 1.
				for(int j = comb[0];j > 0;j--){
					print(MaxWords - comb[j] + " ");
				}
				print("fenge");
			}
		}
	}

	public void main(){
		int k = 2;
		comb[0] = k;
		combine(MaxWords,k);
	}	

	void Awake () {
	
		main();
	}
	
}
